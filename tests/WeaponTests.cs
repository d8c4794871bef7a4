/*
 * Drives the weapon upgrade screen and checks prices, whether gold or tokens are charged, and the
 * levels saved to prefs. ToWeapon goes to hero select, runs an optional prefs callback there, then
 * opens the weapon screen, so the seeded levels, gold and tokens are what that screen loads. Each
 * test taps upgrade buttons and compares shown costs and the gold label with PlayerPrefs keys
 * named after the selected hero and the upgrade kind. One test boots the host again to show that
 * saved levels outlast the session.
 */
using System;
using UnityEngine;
using Xunit;

// Issue 5: the weapon upgrade screen, reached from the hero select screen.
public class WeaponTests : GameTest {
    // From a new start to the weapon screen; the prefs are set on the hero select screen, before the weapon screen reads them.
    static void ToWeapon(Action prefs = null) {
        ToChoose();
        prefs?.Invoke();
        Tap("ChooseUpGradeBt", 2);
        Assert.Equal(FlowName.WEAPONFLOW, CurFlow());
    }

    [Fact]
    public void UpgradeDamageChargesGoldAndMovesToTheNextLevel() {
        ToWeapon();
        // Level 0 damage costs 300, so 5000 − 300 leaves 4700. The level pref goes to 1 and the
        // next price shown is 400.
        Assert.Contains("text WeaponDamageSpend: 300", Screen());
        Tap("WeaponDamageBt", 2);
        Assert.Equal(4700f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("LightingWeaponDmgLev"));
        Assert.Contains("text WeaponGoldNumLb: 4,700", Screen());
        Assert.Contains("text WeaponDamageSpend: 400", Screen());
    }

    [Fact]
    public void UpgradeAmmoAndReloadChargeGoldAndSaveTheirLevels() {
        ToWeapon();
        // From level 0, ammo costs 200 and reload 250, so gold goes 5000 → 4800 → 4550. The next
        // prices shown are 400 and 500.
        Tap("WeaponAmmoBt", 2);
        Assert.Equal(4800f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("LightingWeaponCapLev"));
        Assert.Contains("text WeaponAmmoSpend: 400", Screen());
        Tap("WeaponReloadBt", 2);
        Assert.Equal(4550f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("LightingWeaponCbtLev"));
        Assert.Contains("text WeaponReloadSpend: 500", Screen());
    }

    [Fact]
    public void NotEnoughGoldChargesNothingAndOkOpensTheStoreOverTheWeaponScreen() {
        ToWeapon(() => PlayerPrefs.SetFloat("Gold", 100));
        Tap("WeaponDamageBt");
        // Gold is below the 300 price, so a notice shows and neither gold nor the level changes.
        Assert.Contains("text WeaponNotice: 金币不足，想要更多金币吗？", Screen());
        Assert.Equal(100f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("LightingWeaponDmgLev"));
        // Ok opens the store as a GUI on top of the weapon screen: the flow stays WEAPONFLOW and
        // the notice is gone. Backing out of the store leaves the weapon buttons in place.
        Tap("WeaponPopOk", 2);
        Assert.NotNull(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
        Assert.Equal(FlowName.WEAPONFLOW, CurFlow());
        Assert.DoesNotContain("WeaponNotice", Screen());
        Tap("StoreBackBt", 2);
        Assert.True(EVVERIAGuiManager.getGui(GuiName.STOREGUI) == null);
        Assert.Contains("button WeaponDamageBt", Screen());
    }

    [Fact]
    public void BackSavesAndTheHeroSelectScreenShowsTheNewLevel() {
        ToWeapon(() => PlayerPrefs.SetInt("LightingWeaponDmgLev", 9));
        // From level 9 one tap reaches 10, the tier step, and the hero select label then shows the
        // next tier.
        Tap("WeaponDamageBt", 2);
        Tap("WeaponBackBt", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        Assert.Contains("text ChooseDamageLevelLabel: 等级2", Screen());
        // Booting again and reading the pref shows the level was saved, not only shown.
        GameHost.Boot(data, 1);
        Assert.Equal(10, PlayerPrefs.GetInt("LightingWeaponDmgLev"));

        // Back during the tier step's effect still keeps the paid level.
        Restart();
        ToWeapon(() => PlayerPrefs.SetInt("LightingWeaponDmgLev", 19));
        // Back is tapped just 0.3 s after paying, while the effect still plays. Level 20 and the
        // token balance must both be saved anyway.
        Tap("WeaponDamageBt", 0.3f);
        Tap("WeaponBackBt", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        GameHost.Boot(data, 1);
        Assert.Equal(20, PlayerPrefs.GetInt("LightingWeaponDmgLev"));
        Assert.Equal(20f, PlayerPrefs.GetFloat("Token"));
    }

    // Rows 10 and 20 of the damage table cost tokens: the token icon shows, tokens are charged, gold is not; the
    // weapon model takes its tier-2 texture.
    [Fact]
    public void TierStepIsPaidInTokens() {
        ToWeapon(() => PlayerPrefs.SetInt("LightingWeaponDmgLev", 9));
        // At level 9 the price is 10 tokens, shown with the token icon in place of the coin.
        Assert.Contains("text WeaponDamageSpend: 10", Screen());
        Assert.True(GameObject.Find("WeaponDamageToken").renderer.enabled);
        Assert.False(GameObject.Find("WeaponDamageCoin").renderer.enabled);
        Tap("WeaponDamageBt", 1);
        // The tier step spawns star effects under the weapon GUI. At least five must exist, all
        // within 480 of centre on x.
        Transform[] stars = Array.FindAll(GameObject.Find("WeaponGui(Clone)").GetComponentsInChildren<Transform>(), t => t.name == "WeaponStarBlueEffect(Clone)");
        Assert.True(stars.Length >= 5);
        Assert.All(stars, s => Assert.InRange(s.transform.localPosition.x, -480f, 480f));
        Wait(1);
        // Tokens drop to 40 while gold stays at 5000. After the step the coin icon is back for the
        // next row.
        Assert.Equal(40f, PlayerPrefs.GetFloat("Token"));
        Assert.Equal(5000f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(10, PlayerPrefs.GetInt("LightingWeaponDmgLev"));
        Assert.Contains("text WeaponDamageLevelLabel: 等级2", Screen());
        Assert.True(GameObject.Find("WeaponDamageCoin").renderer.enabled);
        // The weapon model switches to its tier-2 texture.
        Assert.Equal("DesertEagle2", GameObject.Find("WeaponLightingWeapon").renderer.material.mainTexture.name);
    }

    // Short of tokens for damage, of gold for ammo and reload: each says which, charges nothing, Close opens no store.
    [Fact]
    public void ShortfallsForEveryUpgradeChargeNothing() {
        // Level 9 makes damage cost 10 tokens, which 5 cannot cover, and 100 gold covers neither
        // ammo nor reload.
        ToWeapon(() => { PlayerPrefs.SetInt("LightingWeaponDmgLev", 9); PlayerPrefs.SetFloat("Token", 5); PlayerPrefs.SetFloat("Gold", 100); });
        foreach (string bt in new[] { "WeaponDamageBt", "WeaponAmmoBt", "WeaponReloadBt" }) {
            Tap(bt);
            // Damage shows the token notice; ammo and reload show the gold notice.
            Assert.Contains(bt == "WeaponDamageBt" ? "钻石不足，想要更多钻石吗？" : "金币不足，想要更多金币吗？", Screen());
            Tap("WeaponPopClose");
            Assert.DoesNotContain("WeaponNotice", Screen());
        }
        Assert.True(EVVERIAGuiManager.getGui(GuiName.STOREGUI) == null);
        Assert.Equal(5f, PlayerPrefs.GetFloat("Token"));
        Assert.Equal(100f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(9, PlayerPrefs.GetInt("LightingWeaponDmgLev"));
        // Both levels start at zero, so their sum staying zero shows neither was raised.
        Assert.Equal(0, PlayerPrefs.GetInt("LightingWeaponCapLev") + PlayerPrefs.GetInt("LightingWeaponCbtLev"));
    }

    // Damage stops at 30, ammo and reload at 10: the last step hides its panel.
    [Fact]
    public void LastLevelsHideTheirPanels() {
        ToWeapon(() => {
            // Each upgrade sits one step below its cap, with enough gold to pay for all three.
            PlayerPrefs.SetFloat("Gold", 20000);
            PlayerPrefs.SetInt("LightingWeaponDmgLev", 29);
            PlayerPrefs.SetInt("LightingWeaponCapLev", 9);
            PlayerPrefs.SetInt("LightingWeaponCbtLev", 9);
        });
        Tap("WeaponDamageBt", 2);
        Tap("WeaponAmmoBt", 2);
        Tap("WeaponReloadBt", 2);
        string screen = Screen();
        Assert.DoesNotContain("WeaponDamageBt", screen);
        Assert.DoesNotContain("WeaponAmmoBt", screen);
        Assert.DoesNotContain("WeaponReloadBt", screen);
        Assert.Contains("text WeaponDamageLevelLabel: 等级3", screen);
        // The last steps cost 3200 for damage, 2000 for ammo and 2500 for reload, leaving 12300.
        Assert.Equal(20000f - 3200 - 2000 - 2500, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(30, PlayerPrefs.GetInt("LightingWeaponDmgLev"));
        Assert.Equal(10, PlayerPrefs.GetInt("LightingWeaponCapLev"));
        Assert.Equal(10, PlayerPrefs.GetInt("LightingWeaponCbtLev"));
    }

    // Another hero's weapon uses its own table and saves under its own keys.
    [Fact]
    public void SelectedHeroPicksItsOwnTableAndKeys() {
        // Unlocking and selecting hero 2 before the screen opens switches it to the SVD table. Its
        // first damage step costs 360 and saves under Ice keys, leaving the Lighting keys
        // untouched.
        PlayerPrefs.SetInt("IceUnlock", 1);
        PlayerPrefs.SetInt("SelectedPlayer", 2);
        ToWeapon();
        Assert.Contains("text WeaponName: SVD", Screen());
        Tap("WeaponDamageBt", 2);
        Assert.Equal(5000f - 360, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(1, PlayerPrefs.GetInt("IceWeaponDmgLev"));
        Assert.Equal(0, PlayerPrefs.GetInt("LightingWeaponDmgLev"));
    }
}
