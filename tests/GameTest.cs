using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test boots the game as the start program does, in a new data folder with a fixed seed.
public abstract class GameTest : IDisposable {
    protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest() {
        GameHost.Boot(data, 1);
    }

    public void Dispose() {
        if (Directory.Exists(data)) Directory.Delete(data, true);
    }

    // The game quits and starts again on the same data folder.
    protected void Restart() {
        GameHost.End();
        GameHost.Boot(data, 1);
    }

    protected static void Wait(float s) => GameHost.Wait(s);

    // Runs frames until cond holds, at most s seconds; returns whether it held.
    protected static bool Until(Func<bool> cond, float s) {
        for (int i = (int)(s / GameHost.FRAME); i > 0; i--) { if (cond()) return true; GameHost.Step(); }
        return cond();
    }

    protected static void Tap(string name, float settle = 1f) {
        Assert.True(GameHost.Tap(name), name + " is not on the screen");
        Wait(settle);
    }

    protected static string Screen() => GameHost.Screen();

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static FlowName CurFlow() => ((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow))).getFlowName();

    protected static AudioSource Sound(SoundCtrllerName name) => EVVERIASoundManager.getSoundCtrller(name).audio;

    protected static BtlClgFlow Battle() => (BtlClgFlow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(BtlClgFlow));

    protected static GameObject Hero() => EVVERIAPlayerManager.getCurPlayer();

    protected static Player HeroScript() => (Player)Hero().GetComponent(typeof(Player));

    protected static GameObject[] Enemies() => EVVERIAEnemyManager.getCurEnemies();

    // The hero walks (control A drag) onto the ground point p, unless it is already within near units.
    protected static void WalkTo(Vector3 p, float near = 2) {
        Vector3 to = p - Hero().transform.position;
        to.y = 0;
        if (to.magnitude <= near) return;
        Vector3 d = to.normalized * 100;
        GameHost.Drag(480, 320, 480 + d.x, 320 + d.z, to.magnitude / HeroScript().getMoveSpeed());
    }

    // From a new start to the cover: the first story is waited out, so the cover takes taps.
    protected static void ToCover() {
        Wait(30);
        Assert.Equal(FlowName.COVERFLOW, CurFlow());
    }

    // From the cover to the hero select screen.
    protected static void ToChoose() {
        ToCover();
        Tap("CoverBg", 2);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
    }

    // To the map from a new start, or (fromCover false) from the hero select screen.
    protected static void ToMap(bool fromCover = true) {
        if (fromCover) ToChoose();
        Tap("ChooseSelectBt", 2);
        Assert.Equal(FlowName.MAPFLOW, CurFlow());
    }

    // From the hero select screen through the map's popup to a battle on the map, from the wave the popup offers
    // plus 10 a MapWaveUp; the map's first story counts as read unless story is true.
    protected static void Play(string map = "Beach", int waveUps = 0, bool story = false) {
        if (!story) PlayerPrefs.SetInt(map + "Story", 1);
        ToMap(false);
        Tap(map + "Img");
        for (int i = 0; i < waveUps; i++) Tap("MapWaveUp");
        Tap("PlayBt", 3);
        Assert.Equal(FlowName.BTLCLGFLOW, CurFlow());
    }

    protected static void ToBattle(string map = "Beach", int waveUps = 0, bool story = false) {
        ToChoose();
        Play(map, waveUps, story);
    }

    // Starts again and plays a Beach battle with the hero, unlocked and selected before hero select opens.
    protected void BattleAs(PlayerName hero) {
        Restart();
        string name = hero.ToString();
        PlayerPrefs.SetInt(name[0] + name.Substring(1).ToLower() + "Unlock", 1);
        PlayerPrefs.SetInt("SelectedPlayer", (int)hero);
        ToBattle();
        Assert.Equal(hero, HeroScript().getPlayerName());
    }
}
