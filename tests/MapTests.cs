/*
 * Drives the world map screen through taps and checks what it shows and what it writes to
 * PlayerPrefs. Each test seeds PlayerPrefs first, because the map reads best scores, unlock flags
 * and sheep timers when it opens. It then taps named objects and matches the text dump from
 * Screen() or reads the flow and GUI state. The tests cover a map's record or lock notice, how the
 * wave chooser steps and prices waves, the gold check on Play, the free and token sheep game with
 * its two-hour timer, and the store and back buttons.
 */
using System;
using UnityEngine;
using Xunit;

// Issue: the world map screen: pick a map and a start wave, start a battle or the sheep game.
public class MapTests : GameTest {
    [Fact]
    public void PickAMapShowsItsBestRecordOrThatItIsLocked() {
        // A stored record on the Beach is what lets its popup show the score and best wave; the
        // other maps have no unlock flag, so Grassland shows its lock notice.
        PlayerPrefs.SetFloat("BeachScore", 1234);
        PlayerPrefs.SetInt("BeachWave", 17);
        ToMap();
        Assert.True(Shown("BeachCage") && Shown("BeachHelp"));
        Tap("BeachImg");
        string s = Screen();
        Assert.Contains("黄金海岸", s);
        Assert.Contains("1234", s);
        Assert.Contains("17", s);
        // The chooser always opens on wave 1, and that wave costs nothing.
        Assert.Contains("text PlayWave: 1", s);
        Assert.Contains("text WaveCoinSpend: 0", s);
        Assert.DoesNotContain("未解锁", s);

        Tap("close");
        Tap("GrasslandImg");
        s = Screen();
        Assert.Contains("text locked: 未解锁", s);
        Assert.Contains("成功通过黄金海岸15波挑战后", s);
        // A locked map offers no Play button at all, not a disabled one.
        Assert.DoesNotContain("PlayBt", s);
    }

    [Fact]
    public void TheCageAndHelpGoOnceTheCagedHeroIsFree() {
        // Setting BlizzardUnlock removes the Beach cage and help marks; unlocking Grassland
        // removes its lock and shows its own cage, so each cage belongs to the map whose hero is
        // still caged.
        PlayerPrefs.SetInt("BlizzardUnlock", 1);
        PlayerPrefs.SetInt("GrasslandUnlock", 1);
        ToMap();
        Assert.False(Shown("BeachCage") || Shown("BeachHelp"));
        Assert.True(Shown("GrassCage") && Shown("GrassHelp") && !Shown("GrasslandLock"));
    }

    [Fact]
    public void WaveChooserStepsByTenUpToTheBestWaveAndPricesByMap() {
        // With a best wave of 25 the chooser steps 1 → 11 → 21; one more step would give 31, which
        // is past the best, so it stays at 21. The Beach price is 250 per step of ten.
        PlayerPrefs.SetInt("BeachWave", 25);
        ToMap();
        Tap("BeachImg");
        Tap("MapWaveUp");
        Assert.Contains("text PlayWave: 11", Screen());
        Assert.Contains("text WaveCoinSpend: 250", Screen());
        Tap("MapWaveUp");
        Assert.Contains("text PlayWave: 21", Screen());
        Assert.Contains("text WaveCoinSpend: 500", Screen());
        Tap("MapWaveUp");
        // The third tap up changes nothing, and three taps down stop at wave 1 rather than going
        // below it.
        Assert.Contains("text PlayWave: 21", Screen());
        Tap("MapWaveDown");
        Tap("MapWaveDown");
        Tap("MapWaveDown");
        Assert.Contains("text PlayWave: 1", Screen());
        Assert.Contains("text WaveCoinSpend: 0", Screen());
    }

    [Fact]
    public void WavePricesFollowEachMapsRule() {
        foreach (string m in new[] { "Grassland", "Volcano", "Desert", "Snowberg", "Moon" }) {
            // Every map gets a best wave of 40 so that both steps up, to 11 and to 21, are
            // allowed.
            PlayerPrefs.SetInt(m + "Unlock", 1);
            PlayerPrefs.SetInt(m + "Wave", 40);
        }
        ToMap();
        // The prices at wave 11 and wave 21: Grassland and Volcano double from the first step to
        // the second, while Desert, Snow and Moon add 1000 each time.
        var prices = new (string img, int w11, int w21)[] {
            ("GrasslandImg", 500, 1000), ("VolcanoImg", 1000, 2000), ("DesertImg", 2000, 3000),
            ("SnowImg", 3000, 4000), ("MoonImg", 4000, 5000) };
        foreach (var p in prices) {
            Tap(p.img);
            Tap("MapWaveUp");
            Assert.Contains("text WaveCoinSpend: " + p.w11, Screen());
            Tap("MapWaveUp");
            Assert.Contains("text WaveCoinSpend: " + p.w21, Screen());
            // The popup is closed before the next map is tapped; the loop assumes each map opens
            // its own fresh chooser.
            Tap("close");
        }
    }

    [Fact]
    public void PlayChargesTheWavePriceAndAsksForTheBattle() {
        PlayerPrefs.SetInt("BeachWave", 15);
        ToMap();
        Tap("BeachImg");
        Tap("MapWaveUp");
        // Right after the tap the 5000 gold is still untouched; the 250 for wave 11 comes off only
        // after a short wait, so the charge lands with the move to the battle flow.
        Tap("PlayBt", 0.5f);
        Assert.Equal(5000f, PlayerPrefs.GetFloat("Gold"));
        Wait(1);
        Assert.Equal(4750f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(SceneName.BEACH, GlobalVar.selectScene);
        // The battle receives the chosen start wave, 11, not the best wave of 15.
        Assert.Equal(11, GlobalVar.selectBatchNum);
        Assert.Equal(FlowName.BTLCLGFLOW, CurFlow());
    }

    [Fact]
    public void PlayWithTooLittleGoldShowsTheNoticeAndChargesNothing() {
        PlayerPrefs.SetInt("BeachWave", 15);
        // 200 gold is less than the 250 that wave 11 costs, so the notice shows, nothing is
        // charged and the map flow stays.
        PlayerPrefs.SetFloat("Gold", 200);
        ToMap();
        Tap("BeachImg");
        Tap("MapWaveUp");
        Tap("PlayBt");
        Assert.Contains("text waveNotice: 您的金币不足。", Screen());
        Assert.Equal(200f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(FlowName.MAPFLOW, CurFlow());
        Tap("MapPopOKBt");
        Assert.DoesNotContain("waveNotice", Screen());
        // After the notice is dismissed, opening the Beach again still shows wave 11, so the
        // chosen wave is kept.
        Tap("BeachImg");
        Assert.Contains("text PlayWave: 11", Screen());
    }

    [Fact]
    public void FreeSheepPlaySavesTheTimeAndAsksForTheSheepGame() {
        // ShowSheepPanel makes the sheep entry appear. With no saved time, the free play is on
        // offer: the mark is shown and the alarm is not.
        PlayerPrefs.SetInt("ShowSheepPanel", 1);
        ToMap();
        Assert.True(Shown("SheepMark") && !Shown("SheepAlarm"));
        Tap("SheepImg");
        Assert.True(Shown("freePlayBt") && !Shown("tokenPlayBt"));
        Tap("freePlayBt", 2);
        // Using the free play clears KillSheepFreePlay and stores the current time as a DateTime
        // binary string, which the two-hour timer later counts from.
        Assert.Equal(0, PlayerPrefs.GetInt("KillSheepFreePlay"));
        DateTime saved = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("KillSheepSysTime")));
        Assert.True((DateTime.Now - saved).TotalMinutes < 1);
        Assert.Equal(FlowName.KILLSHEEPFLOW, CurFlow());
    }

    [Fact]
    public void TokenSheepPlayChargesTokensOrOpensTheStore() {
        PlayerPrefs.SetInt("ShowSheepPanel", 1);
        PlayerPrefs.SetInt("KillSheepFreePlay", 0);
        // A last free play 70 minutes ago with no tokens: of the two-hour wait, 50 minutes remain,
        // so a few seconds later the timer reads 00:49.
        PlayerPrefs.SetString("KillSheepSysTime", DateTime.Now.AddMinutes(-70).ToBinary().ToString());
        PlayerPrefs.SetFloat("Token", 0);
        ToMap();
        Assert.True(Shown("SheepAlarm") && !Shown("SheepMark"));
        Tap("SheepImg");
        Assert.Contains("text tokenPlayNum: 1", Screen());
        Assert.Contains("text time: 00:49:", Screen());
        Tap("tokenPlayBt", 0.3f);
        Tap("tokenPlayBt", 2);   // a second tap in the wait opens no second store
        // With no tokens the play opens the store over the map instead; nothing is spent and the
        // flow stays on the map.
        Assert.NotNull(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
        Assert.Equal(FlowName.MAPFLOW, CurFlow());
        Assert.Equal(0f, PlayerPrefs.GetFloat("Token"));

        Tap("StoreBackBt");
        Assert.Null(GameObject.Find("StoreGui(Clone)"));
        PlayerPrefs.SetFloat("Token", 5);
        Tap("tokenPlayBt", 2);
        // With 5 tokens a play costs exactly one, leaving 4, and the sheep flow starts.
        Assert.Equal(4f, PlayerPrefs.GetFloat("Token"));
        Assert.Equal(FlowName.KILLSHEEPFLOW, CurFlow());
    }

    [Fact]
    public void FreeSheepPlayComesBackTwoHoursAfterTheLastOne() {
        PlayerPrefs.SetInt("ShowSheepPanel", 1);
        PlayerPrefs.SetInt("KillSheepFreePlay", 0);
        // At 119 minutes the free play has not come back yet.
        PlayerPrefs.SetString("KillSheepSysTime", DateTime.Now.AddMinutes(-119).ToBinary().ToString());
        ToMap();
        Assert.Equal(0, PlayerPrefs.GetInt("KillSheepFreePlay"));
        // The time is moved to 121 minutes while the map is already open. The flag turns on after
        // a one-second wait, so the map keeps checking the timer and does not only check it when
        // it opens.
        PlayerPrefs.SetString("KillSheepSysTime", DateTime.Now.AddMinutes(-121).ToBinary().ToString());
        Wait(1);
        Assert.Equal(1, PlayerPrefs.GetInt("KillSheepFreePlay"));
        Assert.True(Shown("SheepMark"));
    }

    [Fact]
    public void StoreOpensOverTheMapAndBackReturnsToHeroSelect() {
        ToMap();
        // The store opens over the map, and the map flow stays current the whole time.
        Tap("MapStoreBt");
        Assert.NotNull(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
        Assert.Equal(FlowName.MAPFLOW, CurFlow());
        Tap("StoreBackBt");
        Assert.True(EVVERIAGuiManager.getGui(GuiName.STOREGUI) == null);
        // MapBackButton leaves the map flow for hero select and destroys the map GUI.
        Tap("MapBackButton", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        Assert.True(EVVERIAGuiManager.getGui(GuiName.MAPGUI) == null);
    }
}
