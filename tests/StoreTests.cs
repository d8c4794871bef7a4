/*
 * Drives the store as a player would. Each test boots fresh, reaches hero select, writes the gold
 * balance into PlayerPrefs and opens the store by one of its buttons. An item is bought by tapping
 * its BlooditemBt button, then StorePopBuy. Results are read from PlayerPrefs and from the text
 * dump that Screen returns. SMS offers go through the billing stub, whose static answer decides
 * whether the purchase is paid or refused.
 */
using UnityEngine;
using Xunit;

// Issue 6: the store screen, its gold purchases and the SMS purchases the billing stand-in answers unpaid.
public class StoreTests : GameTest {
    // From a new start to the store opened from hero select (by its store, gold or token button), holding the given gold.
    static void ToStore(float gold = 5000, string button = "ChooseStoreBt") {
        ToChoose();
        // Written after hero select is up and before the store opens, so the store starts from
        // this balance.
        PlayerPrefs.SetFloat("Gold", gold);
        Tap(button, 2);
        Assert.Equal(FlowName.STOREFLOW, CurFlow());
    }

    static void Buy(string item) {
        Tap(item);
        Tap("StorePopBuy");
    }

    [Fact]
    public void TenFirstAidKitsCost500Gold() {
        ToStore();
        Tap("BlooditemBt1");
        Assert.Contains("text StoreNotice: 购买10只急救包？", Screen());
        Assert.Contains("text StoreSpend: 500", Screen());
        Tap("StorePopBuy");
        // 5000 - 500 leaves 4500, and the kits go from 5 to 15.
        Assert.Equal(4500f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(15, PlayerPrefs.GetInt("BloodPots"));
        Assert.Contains("text StoreGoldNumLb: 4,500", Screen());
    }

    [Fact]
    public void RainCosts12500GoldAndIsThenNoLongerOnSale() {
        ToStore(30000);
        Tap("BlooditemBt4");
        Assert.Contains("text StoreNotice: 购买克拉克？", Screen());
        Tap("StorePopBuy");
        Assert.Contains("text StoreNotice: 购买成功 !", Screen());
        // 30000 - 12500 = 17500.
        Assert.Equal(17500f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("RainUnlock"));
        Tap("StorePopClose");
        Tap("BlooditemBt4");
        // An owned hero opens no popup, so no notice is on the screen.
        Assert.DoesNotContain("StoreNotice", Screen());
    }

    [Fact]
    public void SmsGoldAndTokensAreRefusedByTheBillingSide() {
        ToStore(5000, "ChooseTokenBt");
        Tap("BlooditemBt2");
        Assert.Contains("text StoreNotice: 购买20000个金币？", Screen());
        Tap("StorePopBuy");
        // The stub answers "cancel" a frame after the request, well within the tap's one-second
        // settle, so the refusal has already arrived.
        Assert.Contains("text StoreNotice: 购买失败!", Screen());
        Assert.Equal(5000f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(50f, PlayerPrefs.GetFloat("Token"));
        Assert.Contains("text StoreGoldNumLb: 5,000", Screen());
    }

    [Fact]
    public void SmsPaidAddsGoldOrTokens() {
        // The answer is a static field shared by all tests, so the finally puts back the refusal
        // even when an assert fails.
        AndroidJavaObject.answer = "sure";
        try {
            ToStore();
            Buy("BlooditemBt2");
            Assert.Contains("text StoreNotice: 购买成功 !", Screen());
            // The 5000 held plus the 20000 bought.
            Assert.Equal(25000f, PlayerPrefs.GetFloat("Gold"));
            Tap("StorePopClose");
            Buy("BlooditemBt3");
            // A new start holds 50 tokens, as the refusal test shows, so this pack adds 100.
            Assert.Equal(150f, PlayerPrefs.GetFloat("Token"));
            Assert.Contains("text StoreTokenNumLb: 150", Screen());
        } finally {
            AndroidJavaObject.answer = "cancel";
        }
    }

    [Fact]
    public void BackSavesAndReturnsToHeroSelect() {
        ToStore(5000, "ChooseGoldBt");
        Buy("BlooditemBt1");
        Tap("StoreBackBt", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        Assert.True(EVVERIAGuiManager.getGui(GuiName.STOREGUI) == null);
        // Reboots on the same data folder, so these values must have been saved to disk.
        Restart();
        Assert.Equal(15, PlayerPrefs.GetInt("BloodPots"));
        Assert.Equal(4500f, PlayerPrefs.GetFloat("Gold"));
    }

    // The last gold coin still buys; short of the price the popup offers more gold and nothing is bought.
    [Fact]
    public void GoldMustCoverThePrice() {
        ToStore(500);
        Tap("BlooditemBt4");
        Assert.Contains("text StoreNotice: 金币不足，想要更多金币吗？", Screen());
        Tap("StorePopClose");
        Buy("BlooditemBt1");
        // Exactly 500 gold buys the 500-gold kits, leaving 0.
        Assert.Equal(0f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(15, PlayerPrefs.GetInt("BloodPots"));
        Tap("BlooditemBt1");
        Assert.Contains("text StoreNotice: 金币不足，想要更多金币吗？", Screen());
        // Confirming the not-enough-gold popup buys nothing.
        Tap("StorePopBuy");
        Assert.Equal(0f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(15, PlayerPrefs.GetInt("BloodPots"));
        Assert.Equal(0, PlayerPrefs.GetInt("RainUnlock"));
    }

    // A closed SMS offer leaves no pending request behind: the next gold purchase buys with gold, not by SMS.
    [Fact]
    public void ClosingAnSmsOfferThenBuyingWithGoldSendsNoSms() {
        ToStore();
        Tap("BlooditemBt2");
        Tap("StorePopClose");
        // Had the closed offer stayed pending, the stub's refusal would show 购买失败 here.
        Buy("BlooditemBt1");
        Assert.DoesNotContain("购买失败", Screen());
        Assert.Equal(4500f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(15, PlayerPrefs.GetInt("BloodPots"));
    }
}
