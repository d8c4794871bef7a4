/*
 * Tests the cover's buttons, the settings window and the hero select screen by tapping objects by
 * name and reading Screen's "text Name: value" and "button Name" lines. Prefs such as gold,
 * unlocks and weapon levels are written before ToCover or ToChoose, or while a screen is open, to
 * steer what the screen shows. A number given as Tap's second argument is time allowed after the
 * tap; the select test shows that the flow changes after more than 0.9 s but within 1.1 s.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Issue 4: the cover's buttons, the settings window and the hero select screen.
public class ChooseTests : GameTest {
    /// <summary>
    /// Reads a progress bar's Value by object name. A missing object or component ends in a
    /// NullReferenceException instead of a failed assertion.
    /// </summary>
    static float Bar(string name) => ((UIProgressBar)GameObject.Find(name).GetComponent(typeof(UIProgressBar))).Value;

    // What the game prints (Application.OpenURL logs its address) while `act` runs.
    static string Output(Action act) {
        TextWriter old = Console.Out;
        StringWriter sw = new StringWriter();
        Console.SetOut(sw);
        // The finally puts the old writer back even when act throws, so later output does not go
        // into the captured text.
        try { act(); } finally { Console.SetOut(old); }
        return sw.ToString();
    }

    [Fact]
    public void MoreGameOpensItsAddressAndATapOnTheCoverEntersHeroSelect() {
        ToCover();
        // More Game must print its OpenURL line and still leave the game on the cover.
        Assert.Contains("OpenURL http://wapgame.189.cn", Output(() => Tap("CoverMoreGame")));
        Assert.Equal(FlowName.COVERFLOW, CurFlow());
        Tap("CoverBg", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        AudioSource music = Sound(SoundCtrllerName.BGMUSICCTRLLER);
        Assert.Equal("choosegui", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
        // The default 5000 gold is shown with a thousands separator as "5,000".
        Assert.Contains("text ChooseGoldNumLb: 5,000", Screen());
        Assert.Contains("text ChooseTokenNumLb: 50", Screen());
    }

    [Fact]
    public void SettingsToggleMusicEffectsAndControlShowAboutAndGoBack() {
        ToCover();
        Tap("CoverSetting");
        Tap("SettingMusicBt");
        Assert.True(Sound(SoundCtrllerName.BGMUSICCTRLLER).mute);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Tap("SettingMusicBt");
        Assert.False(Sound(SoundCtrllerName.BGMUSICCTRLLER).mute);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
        Tap("SettingSFXBt");
        // The effects button mutes both effect controllers at once and saves SfxOn, just as the
        // music button saves MusicOn.
        Assert.True(Sound(SoundCtrllerName.SOUNDEFFCTRLLER).mute && Sound(SoundCtrllerName.SCENESOUNDEFFCTRLLER).mute);
        Assert.Equal(0, PlayerPrefs.GetInt("SfxOn"));
        Tap("SettingSFXBt");
        Assert.False(Sound(SoundCtrllerName.SOUNDEFFCTRLLER).mute || Sound(SoundCtrllerName.SCENESOUNDEFFCTRLLER).mute);
        Assert.Equal(1, PlayerPrefs.GetInt("SfxOn"));
        // The controls button flips ManipulateMode between 0 and 1, and the label text changes
        // with it.
        Tap("SettingControlsBt");
        Assert.Equal(1, PlayerPrefs.GetInt("ManipulateMode"));
        Assert.Contains("text SettingText: 手动模式", Screen());
        Tap("SettingControlsBt");
        Assert.Equal(0, PlayerPrefs.GetInt("ManipulateMode"));

        // About hides the main settings buttons; its back button brings them back.
        Tap("SettingAboutBt");
        Assert.Contains("客服EMAIL", Screen());
        Assert.False(Shown("SettingMusicBt"));
        Tap("SettingAboutBackBt");
        Assert.DoesNotContain("客服EMAIL", Screen());
        Assert.True(Shown("SettingMusicBt"));

        Tap("SettingBackBt");
        // After Back the window object must be hidden, and a cover tap has to work again.
        Assert.False(Shown("SettingGui(Clone)"));
        Tap("CoverBg", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
    }

    // The window shows the state it finds (the controllers' mute flags, the saved control mode), and the cover
    // takes no taps while it is open.
    [Fact]
    public void SettingsReopenShowingTheCurrentStateAndHoldTheCover() {
        ToCover();
        // The mode is written after the cover is up but before the window opens, so the window
        // must read the saved mode at the moment it opens.
        PlayerPrefs.SetInt("ManipulateMode", 1);
        Tap("CoverSetting");
        Assert.True(Shown("SettingControlBBt") && !Shown("SettingControlABt"));
        Tap("SettingMusicBt");
        // This touch lands while the window is open, and a second later the game must still be on
        // the cover.
        GameHost.Touch(480, 600);
        Wait(1);
        Assert.Equal(FlowName.COVERFLOW, CurFlow());
        Tap("SettingBackBt");
        Tap("CoverSetting");
        // On reopening, the window shows music off to match the controller's mute flag.
        Assert.True(Shown("SettingMusicOffBt") && !Shown("SettingMusicOnBt"));
        Assert.True(Sound(SoundCtrllerName.BGMUSICCTRLLER).mute);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("ManipulateMode"));
    }

    [Fact]
    public void BrowsingSavesTheHeroShowsItsWeaponAndItsLock() {
        // The pairs asserted are: damage level 30 reads level 3 with a full bar, damage 15 reads
        // level 2 with a bar of 0.5, capacity level 4 gives 0.4 and reload level 7 gives 0.7, each
        // checked to 3 decimals.
        PlayerPrefs.SetInt("LightingWeaponDmgLev", 30);
        PlayerPrefs.SetInt("RainWeaponDmgLev", 15);
        PlayerPrefs.SetInt("RainWeaponCapLev", 4);
        PlayerPrefs.SetInt("RainWeaponCbtLev", 7);
        ToChoose();
        Assert.Contains("text ChooseDamageLevelLabel: 等级3", Screen());
        Assert.Equal(1f, Bar("ChooseDamagePro"));
        // Lighting starts unlocked, so its lock is hidden, while Rain's lock shows.
        Assert.False(GameObject.Find("ChooseLightingLock").renderer.enabled);

        Tap("RainItem(Clone)");
        // Centring Rain saves it as SelectedPlayer 6 at once, though it is locked, and only the
        // Buy button is offered.
        Assert.Equal(6, PlayerPrefs.GetInt("SelectedPlayer"));
        Assert.Contains("text ChooseDamageLevelLabel: 等级2", Screen());
        Assert.Equal(0.5f, Bar("ChooseDamagePro"), 3);
        Assert.Equal(0.4f, Bar("ChooseAmmoPro"), 3);
        Assert.Equal(0.7f, Bar("ChooseReloadPro"), 3);
        Assert.True(Shown("RainWeapon") && !Shown("LightingWeapon"));
        Assert.True(GameObject.Find("ChooseRainLock").renderer.enabled);
        Assert.True(Shown("ChooseBuyBt") && !Shown("ChooseSelectBt") && !Shown("ChooseUpGradeBt"));

        Tap("LightingItem(Clone)");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayer"));
        Assert.True(Shown("ChooseSelectBt") && !Shown("ChooseBuyBt"));
    }

    // Only unlocked heroes besides Lighting and Rain are listed, and the list opens on the saved hero.
    [Fact]
    public void ListHoldsUnlockedHeroesAndOpensOnTheSavedOne() {
        // Ice and Theone are unlocked while Blizzard and Therock are not. The saved player 4 must
        // open the list on Theone and keep the pref at 4.
        PlayerPrefs.SetInt("IceUnlock", 1);
        PlayerPrefs.SetInt("TheoneUnlock", 1);
        PlayerPrefs.SetInt("SelectedPlayer", 4);
        ToChoose();
        Assert.True(Shown("IceItem(Clone)") && Shown("TheoneItem(Clone)"));
        Assert.False(Shown("BlizzardItem(Clone)") || Shown("TherockItem(Clone)"));
        Assert.Equal(4, PlayerPrefs.GetInt("SelectedPlayer"));
        Assert.True(Shown("TheoneWeapon") && Shown("ChooseSelectBt"));
    }

    [Fact]
    public void UnlockingRainChargesTheShownGold() {
        // Rain costs 12,500, so 20000 gold leaves 7500 while the token count stays at 50.
        PlayerPrefs.SetFloat("Gold", 20000);
        ToChoose();
        Tap("RainItem(Clone)");
        Tap("ChooseBuyBt");
        Assert.Contains("text ChooseNotice: 解锁英雄克拉克？", Screen());
        Assert.Contains("text ChooseSpend: 12,500", Screen());
        Tap("ChoosePopBuy");
        Assert.Equal(7500f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(50f, PlayerPrefs.GetFloat("Token"));
        Assert.Equal(1, PlayerPrefs.GetInt("RainUnlock"));
        Assert.Contains("text ChooseGoldNumLb: 7,500", Screen());
        Assert.False(GameObject.Find("ChooseRainLock").renderer.enabled);
        Assert.True(Shown("ChooseSelectBt") && !Shown("ChooseBuyBt") && !Shown("ChoosePopBox"));
    }

    // Too little gold: the popup (from the buy button or a tap on the centred locked hero) offers the store and
    // charges nothing; closing it leaves everything as it was.
    [Fact]
    public void TooLittleGoldOffersTheStoreAndChargesNothing() {
        // This is one gold short of the 12,500 price. The first tap centres Rain, and the second
        // tap on the centred locked hero opens the popup.
        PlayerPrefs.SetFloat("Gold", 12499);
        ToChoose();
        Tap("RainItem(Clone)");
        Tap("RainItem(Clone)");
        Assert.Contains("text ChooseNotice: 金币不足，想要更多金币吗？", Screen());
        Assert.True(Shown("ChoosePopBuy") && Shown("ChoosePopOk") && !Shown("ChoosePopCoin"));
        Tap("ChoosePopClose");
        Assert.False(Shown("ChoosePopBox"));
        // The Buy button opens the same popup. After both closings nothing has been charged or
        // unlocked and the flow is unchanged.
        Tap("ChooseBuyBt");
        Assert.Contains("金币不足", Screen());
        Tap("ChoosePopClose");
        Assert.Equal(12499f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("RainUnlock"));
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
    }

    [Fact]
    public void SelectWithALockedHeroShowsTheLockAndWithAnUnlockedOneGoesToTheMap() {
        ToChoose();
        // Lighting is locked only after the screen has opened, so Select has to read the unlock
        // pref at the moment of the tap. It shows the locked notice with no buy offer.
        PlayerPrefs.SetInt("LightingUnlock", 0);
        Tap("ChooseSelectBt", 2);
        Assert.Contains("text ChooseNotice: 这个英雄还未解锁，请选择其他英雄，或者解锁他。", Screen());
        Assert.False(Shown("ChoosePopBuy"));
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        Tap("ChoosePopClose");
        PlayerPrefs.SetInt("LightingUnlock", 1);
        // With Lighting unlocked again, the flow has not yet changed at 0.9 s and has moved to the
        // map by 1.1 s.
        Tap("ChooseSelectBt", 0.9f);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        Wait(0.2f);
        Assert.Equal(FlowName.MAPFLOW, CurFlow());
    }

    [Fact]
    public void BackReturnsToTheCover() {
        ToChoose();
        // Back returns to the cover with its own music, and a tap on the cover leads back to hero
        // select.
        Tap("ChooseBackBt", 2);
        Assert.Equal(FlowName.COVERFLOW, CurFlow());
        Assert.Equal("covergui", Sound(SoundCtrllerName.BGMUSICCTRLLER).clip.name);
        Tap("CoverBg", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
    }
}
