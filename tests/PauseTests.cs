/*
 * Plays battles on the Beach to check the in-battle buttons and what follows from them: reloading,
 * the skill, blood pots, the weapon upgrade, pause, retry, leaving the battle, sound toggles,
 * death and revive, the results screen, and the first-battle story. Hit() delivers damage with the
 * "beated" message, and DieToResults() uses it to reach the results screen. Many tests check
 * Battle().getCreateEnemyEnable(): every screen opened over the battle has to turn enemy creation
 * off while it is open and back on when it closes.
 */
using UnityEngine;
using Xunit;

// Issue: battle buttons, pause, leaving the battle, death and revive, results.
public class PauseTests : GameTest {
    /// <summary>
    /// Reads the text currently shown on the named SpriteText object.
    /// </summary>
    static string Text(string name) => ((SpriteText)GameObject.Find(name).GetComponent(typeof(SpriteText))).Text;

    // Until wave 2's enemies are out (a wave paused before they come is played again).
    static void ToWave2() => Assert.True(Until(() => Battle().getWave() == 2 && Enemies().Length > 0, 60));

    // An enemy's blow of dmg on the hero.
    static void Hit(int dmg) {
        // The test waits 3 seconds after the blow so that any death or revive screen has time to
        // appear.
        Hero().SendMessage("beated", dmg);
        Wait(3);
    }

    // The hero dies with the SMS activation not bought: the results show after 购买失败.
    static void DieToResults() {
        Hit(10000);
        Assert.Contains("text ResurrectContentLabel1: 购买失败", Screen());
        Assert.NotNull(GameObject.Find("ResultGui(Clone)"));
    }

    [Fact]
    public void ReloadRefillsTheMagazineAfterTheReloadTime() {
        ToBattle();
        // A tap with the magazine still full at 12 does not start a reload.
        Tap("BulletClip", 0.1f);
        Assert.Null(GameObject.Find("ReloadPanel"));
        // The test waits for a moment with shots fired and no enemies left, so that no new shot
        // changes the count during the reload.
        Assert.True(Until(() => Text("BulletNum") != "12" && Enemies().Length == 0, 60));
        string left = Text("BulletNum");
        Tap("BulletClip", 0.1f);
        Assert.NotNull(GameObject.Find("ReloadPanel"));
        // The magazine is still unchanged at 1.3 seconds and full at 1.5 seconds, so the reload
        // time lies between the two.
        Wait(1.3f);
        Assert.Equal(left, Text("BulletNum"));
        Wait(0.2f);
        Assert.Equal("12", Text("BulletNum"));
    }

    [Fact]
    public void SkillDoublesDamageAndRechargesBeforeItFiresAgain() {
        // The test stores Yanzheng as 1 before the battle starts.
        PlayerPrefs.SetInt("Yanzheng", 1);
        ToBattle();
        int dmg = HeroScript().getShootDamage();
        System.Console.WriteLine("DBG health " + HeroScript().getCurHealth() + " " + Screen().Replace("\n"," | "));
        Tap("Skill", 1);
        // While the skill lasts, the current damage is twice the base damage; after 16 seconds it
        // is back to the base.
        Assert.Equal(2 * dmg, HeroScript().getCurShootDamage());
        Wait(16);
        Assert.Equal(dmg, HeroScript().getCurShootDamage());
        // A tap during the cooldown changes nothing.
        Tap("Skill", 1);
        Assert.Equal(dmg, HeroScript().getCurShootDamage());
        // After the long wait the cooldown is over, and the skill doubles the damage again.
        Wait(76);
        Tap("Skill", 1);
        Assert.Equal(2 * dmg, HeroScript().getCurShootDamage());

        // A death in the cooldown after the skill's end, and a revive, leave the next skill's damage to return.
        Wait(16);
        Hit(10000);
        // The revive uses the ResurrectBtn path, which is the one open when Yanzheng is 1.
        Tap("ResurrectBtn", 0.5f);
        Tap("Skill", 1);
        Assert.Equal(2 * dmg, HeroScript().getCurShootDamage());
        Wait(16);
        Assert.Equal(dmg, HeroScript().getCurShootDamage());
    }

    [Fact]
    public void BloodPotFillsHealthForOnePot() {
        ToBattle();
        // A hit of 30 leaves the hero 30 short of full health; one pot fills all of it and takes 1
        // of the 5 pots, leaving 4 both in PlayerPrefs and on the label.
        Hit(30);
        Assert.Equal(HeroScript().getHealth() - 30, HeroScript().getCurHealth());
        Tap("BloodBottle");
        Assert.Equal(HeroScript().getHealth(), HeroScript().getCurHealth());
        Assert.Equal(4, PlayerPrefs.GetInt("BloodPots"));
        Assert.Equal("4", Text("BloodBottleNum"));
    }

    [Fact]
    public void BloodPotAtFullHealthIsKeptAndWithNoneLeftOpensTheStore() {
        ToBattle();
        // At full health a pot is not used, and the count stays at 5.
        Tap("BloodBottle");
        Assert.Equal(5, PlayerPrefs.GetInt("BloodPots"));
        PlayerPrefs.SetInt("BloodPots", 0);
        Hit(30);
        // With no pots left, the tap heals nothing and opens the store, which stops enemy creation
        // until the store's back button is tapped.
        Tap("BloodBottle");
        Assert.Equal(HeroScript().getHealth() - 30, HeroScript().getCurHealth());
        Assert.NotNull(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
        Assert.False(Battle().getCreateEnemyEnable());
        Tap("StoreBackBt");
        Assert.True(Battle().getCreateEnemyEnable());
    }

    [Fact]
    public void UpgradeInBattlePausesAndItsBackAppliesTheWeapon() {
        ToBattle();
        Tap("BattleUpGradeBt");
        Assert.NotNull(EVVERIAGuiManager.getGui(GuiName.WEAPONGUI));
        Assert.False(Battle().getCreateEnemyEnable());
        // One ammo upgrade sets LightingWeaponCapLev to 1. When the weapon screen closes, the
        // battle applies it at once: 12 becomes 14 bullets, and 200 gold is spent from 5000,
        // leaving 4800.
        Tap("WeaponAmmoBt");
        Tap("WeaponBackBt");
        Assert.True(EVVERIAGuiManager.getGui(GuiName.WEAPONGUI) == null);
        Assert.Equal(1, PlayerPrefs.GetInt("LightingWeaponCapLev"));
        Assert.Equal("14", Text("BulletNum"));
        Assert.Equal("4800", Text("BattleCoin"));
        Assert.True(Battle().getCreateEnemyEnable());
    }

    [Fact]
    public void PauseStopsTheBattleAndResumeGoesOn() {
        ToBattle();
        Assert.True(Until(() => Enemies().Length > 0, 60));
        GameObject enemy = Enemies()[0];
        Tap("PauseButton");
        // Pause sets timeScale to 0, so an enemy already on the field does not move during the 2
        // seconds.
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Battle().getCreateEnemyEnable());
        Vector3 at = enemy.transform.position;
        Wait(2);
        Assert.Equal(at, enemy.transform.position);
        Tap("PauseResumeBt");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Battle().getCreateEnemyEnable());
        Assert.Null(GameObject.Find("PauseGui(Clone)"));
        Wait(1);
        // After resume, timeScale is 1 again, and the same enemy moves within a second.
        Assert.NotEqual(at, enemy.transform.position);
    }

    [Fact]
    // Retried during wave 2's spawn delay, which is dropped: the first wave's enemies come again.
    public void RetryRestartsFromWaveOneWithANewHero() {
        ToBattle();
        // The damage makes a full-health check after the retry meaningful.
        Hit(30);
        GameObject hero = Hero();
        Assert.True(Until(() => Screen().Contains("第2波"), 40));
        Tap("PauseButton");
        Tap("PauseRetryBt", 2);
        // Retry saves the wave that was reached, 2, as the Beach best before it restarts at wave 1
        // with a new hero object, no kills and normal time.
        Assert.Equal(2, PlayerPrefs.GetInt("BeachWave"));
        Assert.NotSame(hero, Hero());
        Assert.Equal(HeroScript().getHealth(), HeroScript().getCurHealth());
        Assert.Equal(1, Battle().getWave());
        Assert.Equal(0, Battle().getKillsNum());
        Assert.Equal("1", Text("BattleWave"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Until(() => Enemies().Length > 0, 10));
        Assert.Equal(1, Battle().getWave());

        // Retried while wave 1 is still coming out: only the new run's three come.
        Assert.True(Until(() => Enemies().Length == 1, 10));
        Tap("PauseButton");
        Tap("PauseRetryBt", 0.1f);
        var seen = new System.Collections.Generic.HashSet<GameObject>();
        // The set gathers every enemy seen over 9 seconds. A count of exactly 3 shows that none of
        // the enemies from the interrupted run lived on or came back.
        Until(() => { seen.UnionWith(Enemies()); return false; }, 9);
        Assert.Equal(3, seen.Count);
    }

    [Fact]
    public void MenuAsksToLeaveAndItsConfirmSavesAndGoesToHeroSelect() {
        ToBattle();
        // The test waits for some score, so that the saved score it checks later is not just zero.
        Assert.True(Until(() => Battle().getScore() > 0 && Enemies().Length > 0, 120));
        int wave = Battle().getWave();
        Tap("PauseButton");
        Tap("PauseMenuBt");
        Assert.Null(GameObject.Find("PauseGui(Clone)"));
        // The exit panel's back button closes only the panel and returns to the pause screen.
        Tap("ExitBackBt");
        Assert.Null(GameObject.Find("ExitPanel(Clone)"));
        Assert.Contains("button PauseResumeBt", Screen());
        Tap("PauseMenuBt");
        // The score is read just before the confirm, because confirming saves it and the wave as
        // the Beach records.
        float score = Battle().getScore();
        Tap("ExitSureBt", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        Assert.Equal(wave, PlayerPrefs.GetInt("BeachWave"));
        Assert.Equal(score, PlayerPrefs.GetFloat("BeachScore"));
        Assert.Null(GameObject.Find("PauseGui(Clone)"));
        // Leaving from the pause screen has to restore timeScale to 1 and remove the pause GUI.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseTogglesMuteMusicAndSoundAsTheSettingsDo() {
        ToBattle();
        Tap("PauseButton");
        // Muting from the pause screen writes the same MusicOn and SfxOn prefs the settings use;
        // the sound switch mutes both the effects controller and the scene effects controller.
        Tap("PauseMusicOnImg");
        Assert.True(Sound(SoundCtrllerName.BGMUSICCTRLLER).mute);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
        Tap("PauseSFXOnImg");
        Assert.True(Sound(SoundCtrllerName.SOUNDEFFCTRLLER).mute && Sound(SoundCtrllerName.SCENESOUNDEFFCTRLLER).mute);
        Assert.Equal(0, PlayerPrefs.GetInt("SfxOn"));
        Tap("PauseResumeBt");
        Tap("PauseButton");
        // When the pause screen opens again, it shows the Off buttons, so its state is read back
        // from what was saved.
        Assert.True(GameObject.Find("PauseMusicOffBt") && GameObject.Find("PauseSFXOffBt"));
        Tap("PauseMusicOffImg");
        Assert.False(Sound(SoundCtrllerName.BGMUSICCTRLLER).mute);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
    }

    [Fact]
    public void DeathUnpaidShowsPurchaseFailedAndTheResults() {
        ToBattle();
        DieToResults();
        // After an unpaid death, Yanzheng stays 0 and the hero stays at 0 health.
        Assert.Equal(0, PlayerPrefs.GetInt("Yanzheng"));
        Assert.Equal(0, HeroScript().getCurHealth());
    }

    [Fact]
    public void DeathPaidRevivesTheHeroAndSavesTheActivation() {
        ToBattle();
        // The Android bridge stub answers "sure" to the purchase prompt. The finally block puts
        // "cancel" back even if the hit fails, so later tests still see an unpaid answer.
        AndroidJavaObject.answer = "sure";
        try {
            Hit(10000);
        } finally {
            AndroidJavaObject.answer = "cancel";
        }
        Assert.Contains("text ResurrectContentLabel1: 购买成功", Screen());
        Assert.Null(GameObject.Find("ResultGui(Clone)"));
        Assert.Equal(HeroScript().getHealth(), HeroScript().getCurHealth());
        Assert.Equal(1, PlayerPrefs.GetInt("Yanzheng"));
        // A paid revive fills health, stores Yanzheng as 1, keeps the gold at 5000 and starts
        // enemy creation again.
        Assert.Equal(5000f, PlayerPrefs.GetFloat("Gold"));
        Assert.True(Battle().getCreateEnemyEnable());
    }

    [Fact]
    public void ReviveCostsTheMapPriceTimesTheWave() {
        PlayerPrefs.SetInt("Yanzheng", 1);
        ToBattle();
        ToWave2();
        Hit(10000);
        // On the Beach a revive costs 20 per wave: wave 2 gives 40, and wave 1 gives 20.
        Assert.Contains("你要花费  40", Screen());
        float gold = PlayerPrefs.GetFloat("Gold");
        Tap("ResurrectBtn", 0.3f);
        Assert.Equal(HeroScript().getHealth(), HeroScript().getCurHealth());
        Assert.Equal(gold - 40, PlayerPrefs.GetFloat("Gold"));
        Assert.True(Battle().getCreateEnemyEnable());
    }

    [Fact]
    public void ReviveWithTooLittleGoldOpensTheStoreAndCloseShowsTheResults() {
        PlayerPrefs.SetInt("Yanzheng", 1);
        // 10 gold is below the wave-1 price of 20, so the revive fails, the gold is kept and the
        // store opens.
        PlayerPrefs.SetFloat("Gold", 10);
        ToBattle();
        Hit(10000);
        Assert.Contains("你要花费  20", Screen());
        Tap("ResurrectBtn");
        Assert.Equal(0, HeroScript().getCurHealth());
        Assert.Equal(10f, PlayerPrefs.GetFloat("Gold"));
        Assert.NotNull(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
        Tap("StoreBackBt");
        Assert.True(EVVERIAGuiManager.getGui(GuiName.STOREGUI) == null);
        // Closing the revive offer with no revive goes on to the results screen.
        Tap("ResurrectClose");
        Assert.NotNull(GameObject.Find("ResultGui(Clone)"));
    }

    [Fact]
    public void ResultsShowTheBattleAndWorldMapGoesToTheMap() {
        ToBattle();
        ToWave2();
        DieToResults();
        string s = Screen();
        // The results repeat the battle's own wave, score and kill counts.
        Assert.Contains("text ResultWaveNum: 2", s);
        Assert.Contains("text ResultScoreNum: " + Battle().getScore(), s);
        Assert.Contains("text ResultKillsNum: " + Battle().getKillsNum(), s);
        Tap("ResultWorldMapBt", 2);
        Assert.Equal(FlowName.MAPFLOW, CurFlow());
        // Going to the world map also stores wave 2 as the Beach best.
        Assert.Equal(2, PlayerPrefs.GetInt("BeachWave"));
    }

    [Fact]
    public void ResultsOtherButtonsLeadToTheirScreens() {
        ToBattle();
        DieToResults();
        Tap("ResultStoreBt");
        Assert.NotNull(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
        Tap("StoreBackBt");
        Assert.NotNull(GameObject.Find("ResultGui(Clone)"));
        // Each exit from the results leaves for its own flow, so a new battle is played and the
        // hero dies again before the next button is tried.
        Tap("ResultContinueBt", 2);
        Assert.Equal(FlowName.MAPFLOW, CurFlow());
        Tap("MapBackButton", 2);
        Play();
        DieToResults();
        Tap("ResultChangeCharactBt", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        Play();
        DieToResults();
        Tap("ResultUpGradeBt", 2);
        Assert.Equal(FlowName.WEAPONFLOW, CurFlow());
    }

    [Fact]
    public void FirstStoryPausesTheBattleUntilItsPagesAreTapped() {
        // With story set, the battle opens on the first story page and holds enemy creation.
        ToBattle(story: true);
        Assert.Contains("text BattleStoryText: 我们的船在海中心遇到了暴风雨，当我醒来时，已经在这片海岸了。", Screen());
        Assert.False(Battle().getCreateEnemyEnable());
        // While the story is showing, a tap on PauseButton only turns the page and opens no pause
        // screen.
        Tap("PauseButton", 0.1f);
        Assert.Null(GameObject.Find("PauseGui(Clone)"));
        Assert.Contains("text BattleStoryText: 必须搜查一下附近的区域，寻找失散的队员，顺便查清敌人的位置。", Screen());
        // A touch on the last page closes the story and starts enemy creation; BeachStory reads 0
        // afterwards.
        GameHost.Touch(480, 320);
        Assert.Null(GameObject.Find("BattleStoryGui(Clone)"));
        Assert.True(Battle().getCreateEnemyEnable());
        Assert.Equal(0, PlayerPrefs.GetInt("BeachStory"));
        // The control lesson that follows holds the buttons until the hero is first moved.
        Tap("PauseButton");
        Assert.Null(GameObject.Find("PauseGui(Clone)"));
        GameHost.Drag(300, 300, 350, 300, 0.5f);
        // A drag moves the hero, which sets ManipulateOnTeaching to 1, and only after that does
        // the pause button open the pause screen.
        Assert.Equal(1, PlayerPrefs.GetInt("ManipulateOnTeaching"));
        Tap("PauseButton");
        Assert.NotNull(GameObject.Find("PauseGui(Clone)"));
    }
}
