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

    protected static void Wait(float s) => GameHost.Wait(s);

    protected static void Tap(string name, float settle = 1f) {
        Assert.True(GameHost.Tap(name), name + " is not on the screen");
        Wait(settle);
    }

    protected static string Screen() => GameHost.Screen();

    protected static FlowName CurFlow() => ((Flow)EVVERIAFlowManager.getCurFlow().GetComponent(typeof(Flow))).getFlowName();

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
}
