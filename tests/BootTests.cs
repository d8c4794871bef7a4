/*
 * Checks start-up with fresh prefs: the defaults saved on first launch, the logo giving way to the
 * cover with its music, the story on the first start and its skipping by tap later, and the back
 * key quitting. Restart keeps PlayerPrefs, and the tests rely on that to tell a first start from a
 * later one.
 */
using UnityEngine;
using Xunit;

// Issue: the game boots through the logo to the cover.
public class BootTests : GameTest {
    [Fact]
    public void FirstLaunchSavesDefaultsAndALaterStartKeepsChanges() {
        // The defaults are read with no wait at all, so they must be saved during start-up itself.
        Assert.Equal(1, PlayerPrefs.GetInt("GameLaunched"));
        Assert.Equal(5000f, PlayerPrefs.GetFloat("Gold"));
        Assert.Equal(50f, PlayerPrefs.GetFloat("Token"));
        Assert.Equal(5, PlayerPrefs.GetInt("BloodPots"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayer"));
        Assert.Equal(1, PlayerPrefs.GetInt("BeachUnlock"));
        // A changed value survives Restart, so the defaults are only written when GameLaunched is
        // not yet set.
        PlayerPrefs.SetFloat("Gold", 1234);
        Restart();
        Assert.Equal(1234f, PlayerPrefs.GetFloat("Gold"));
    }

    [Fact]
    public void LogoMovesOnToTheCoverWithItsMusic() {
        // At 1.1 s the GUI camera exists but the logo still shows; by 5.1 s the cover flow has
        // started.
        Wait(1.1f);
        Assert.NotNull(EVVERIACameraManager.getCamera(CameraName.GUICAMERA));
        Assert.Equal(FlowName.LOGOFLOW, CurFlow());
        Wait(4);
        Assert.Equal(FlowName.COVERFLOW, CurFlow());
        AudioSource music = EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio;
        Assert.Equal("covergui", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
    }

    [Fact]
    public void FirstStoryRunsThroughAndALaterStartSkipsItByATap() {
        // On the first start the story is running at 10 s and a tap does not skip it; the cover's
        // tap label appears only after 20 s more.
        Wait(10);
        Assert.Equal(1, PlayerPrefs.GetInt("BeginStory"));
        Assert.DoesNotContain("触摸屏幕继续", Screen());
        GameHost.Touch(480, 320);
        Assert.DoesNotContain("触摸屏幕继续", Screen());
        Wait(20);
        Assert.Contains("text CoverTapLabel: 触摸屏幕继续", Screen());
        Assert.Contains("button CoverSetting", Screen());

        Restart();
        // On a later start a tap at 6 s brings the cover label within 1 s.
        Wait(6);
        Assert.DoesNotContain("触摸屏幕继续", Screen());
        GameHost.Touch(480, 320);
        Wait(1);
        Assert.Contains("text CoverTapLabel: 触摸屏幕继续", Screen());
    }

    [Fact]
    public void BackKeyQuitsAndTheQuitSaves() {
        PlayerPrefs.SetFloat("Gold", 42);
        // Escape raises Engine.quitRequested, and the gold written just before it is still there
        // after Restart.
        GameHost.Key(KeyCode.Escape);
        Assert.True(Engine.quitRequested);
        Restart();
        Assert.Equal(42f, PlayerPrefs.GetFloat("Gold"));
    }
}
