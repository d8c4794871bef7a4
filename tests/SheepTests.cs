/*
 * Drives the sheep mini-game through the UI and checks spawning, scoring, pausing and the result
 * buttons. ToSheep sets the pref the map reads for its sheep popup, walks into the game and
 * returns the running flow. Tests then compare screen text with that flow's kill and score
 * getters. PlayToTheEnd runs the clock past its end so the results panel shows, and every test
 * begins from ToSheep.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: the sheep mini-game, started from the map's sheep popup.
public class SheepTests : GameTest {
    // From the cover through hero select and the map's sheep popup (free play) into the sheep game.
    static KillSheepFlow ToSheep() {
        // Set before ToMap so the map already sees it when it opens.
        PlayerPrefs.SetInt("ShowSheepPanel", 1);
        ToMap();
        Tap("SheepImg");
        Tap("freePlayBt", 2);
        Assert.Equal(FlowName.KILLSHEEPFLOW, CurFlow());
        return EVVERIAFlowManager.getCurFlow().GetComponent<KillSheepFlow>();
    }

    // The hero runs off for 10 s once the count-in is over, then the 600 tenths of the timer run out.
    static void PlayToTheEnd() {
        Wait(4);
        GameHost.Drag(300, 300, 300, 400, 10);
        Wait(70);
    }

    /// <summary>
    /// Matches by name prefix, so a sheep whose name carries a suffix after BigSheep or SmallSheep
    /// still counts.
    /// </summary>
    static int Count(string kind) => Enemies().Count(e => e.name.StartsWith(kind));

    [Fact]
    public void SheepAreKeptOnTheFieldShotAndPayGold() {
        KillSheepFlow flow = ToSheep();
        // The field stays empty at 2.5 s. By 3.5 s one big and five small sheep are out.
        Wait(2.5f);
        Assert.Empty(Enemies());
        Wait(1);
        Assert.Equal(1, Count("BigSheep"));
        Assert.Equal(5, Count("SmallSheep"));
        int most = 0;
        // The big sheep stays at exactly one the whole time while small ones keep coming; their
        // peak over these 30 s must land between 26 and 30.
        for (int i = 0; i < 30; i++) {
            Wait(1);
            Assert.Equal(1, Count("BigSheep"));
            most = System.Math.Max(most, Count("SmallSheep"));
        }
        Assert.InRange(most, 26, 30);
        // This is a substring match, so any remaining time beginning 00:3 passes.
        Assert.Contains("text SheepTimeLabel: 00:3", Screen());
        Assert.True(flow.getKillSmallNum() > 0);
        float gold = PlayerPrefs.GetFloat("SheepFoldGold");
        Assert.True(gold > 0);
        // Pen gold equals the score and is added to the 5000 starting gold; for example, a score
        // of 120 leaves Gold at 5120.
        Assert.Equal(5000 + gold, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(gold, flow.getScore());
    }

    [Fact]
    public void WhenTimeIsUpTheResultsShowTheKillsAndScore() {
        KillSheepFlow flow = ToSheep();
        PlayToTheEnd();
        string s = Screen();
        Assert.Contains("text SheepTimeLabel: 00:0.0", s);
        // Expected text is built from the flow's own getters, formatted with
        // Helper.intToStringNormalize, so these lines check the display rather than the counts.
        Assert.Contains("text ResultBigKillsNum: " + Helper.intToStringNormalize(flow.getKillBigNum()), s);
        Assert.Contains("text ResultSmallKillsNum: " + Helper.intToStringNormalize(flow.getKillSmallNum()), s);
        Assert.Contains("text ResultScoreNum: " + Helper.intToStringNormalize((int)flow.getScore()), s);
        Assert.True(flow.getKillSmallNum() > 0);
        // The sheep results offer no store button.
        Assert.DoesNotContain("ResultStoreBt", s);
    }

    [Fact]
    public void PauseHoldsTheGameResumeGoesOnAndMenuLeavesForHeroSelect() {
        ToSheep();
        Wait(5);
        Tap("PauseButton");
        Assert.True(GameObject.Find("PauseResumeBt") != null && GameObject.Find("PauseMenuBt") != null);
        Assert.Null(GameObject.Find("PauseRetryBt"));
        // Two snapshot checks follow: an equal screen after 3 s shows nothing moved while paused,
        // and a different one after resuming shows the game runs again.
        string paused = Screen();
        Wait(3);
        Assert.Equal(paused, Screen());
        Tap("PauseResumeBt");
        Assert.Null(GameObject.Find("PauseResumeBt"));
        Wait(2);
        Assert.NotEqual(paused, Screen());

        Tap("PauseButton");
        Tap("PauseMenuBt");
        // Leaving takes the confirm button too. Afterwards hero select is current and no enemies
        // remain.
        Tap("ExitSureBt", 3);
        Assert.Equal(FlowName.CHOOSEFLOW, CurFlow());
        Assert.Empty(Enemies());
    }

    [Theory]
    [InlineData("ResultWorldMapBt", FlowName.MAPFLOW)]
    [InlineData("ResultChangeCharactBt", FlowName.CHOOSEFLOW)]
    [InlineData("ResultUpGradeBt", FlowName.WEAPONFLOW)]
    public void ResultButtonsLeaveTheSheepGame(string button, FlowName next) {
        ToSheep();
        PlayToTheEnd();
        Tap(button, 3);
        Assert.Equal(next, CurFlow());
        Assert.Empty(Enemies());
        // Every exit must also tear down the battle GUI.
        Assert.True(EVVERIAGuiManager.getGui(GuiName.BATTLEGUI) == null);
    }
}
