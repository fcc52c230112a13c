/*
 * Tests of a level's timer, pause menu, training hints and camera zoom, each built from bare
 * objects in the fresh world that GameTest sets up. Every test drives frames through Host, sending
 * keys, axes, pointer positions and clicks, and then reads the game's static state, the textures
 * Host recorded as drawn and the labels it recorded. The zoom tests share ZoomLevel, which sets
 * the profile's camera start before the zoom script is added.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void EscapePausesTheTimerAndShowsTheTargetsAndTheBestWhileTrainingHintsHide()
    {
        GlobalCont profile = Profile();
        // The test expects this stored time among the pause screen's labels, next to 00:13:00 and
        // 00:17:00, although the scene loaded is lvl1.
        profile.lvl2time = "00:14:20";
        SceneManager.LoadScene("lvl1");
        Make<Timer>();
        Make<MenuGoTo>();
        Make<lvl1go>();
        TrainingGUI hints = Make<TrainingGUI>();
        hints.tex3 = new Texture();
        hints.tex4 = new Texture();
        hints.spacebar = new Texture();

        // Sixty frames of a sixtieth of a second each, so the range only absorbs float rounding.
        Host.Run(1f);
        Assert.InRange(Timer.timer, 0.99f, 1.01f);
        Assert.Contains(hints.tex4, Host.drawn);
        Assert.DoesNotContain("00:13:00", Host.labels);

        // Escape sets the pause, stops game time through timeScale and hides both training hints,
        // leaving the pause screen's times as labels.
        Host.PressKey(KeyCode.Escape);
        Host.Run(2f);
        Assert.True(MenuGoTo.Pause);
        Assert.Equal(0f, Time.timeScale);
        // The upper bound is 0.03 above the earlier reading, which leaves about a frame or two of
        // time that is counted before the pause takes hold.
        Assert.InRange(Timer.timer, 0.99f, 1.03f);
        Assert.Contains("00:13:00", Host.labels);
        Assert.Contains("00:17:00", Host.labels);
        Assert.Contains("00:14:20", Host.labels);
        Assert.DoesNotContain(hints.tex4, Host.drawn);
        Assert.DoesNotContain(hints.tex3, Host.drawn);

        // A second Escape resumes the game within a single frame, and the timer then grows by
        // about one more second.
        Host.PressKey(KeyCode.Escape);
        Host.Frame(Frame);
        Assert.False(MenuGoTo.Pause);
        Host.Run(1f);
        Assert.InRange(Timer.timer, 1.99f, 2.05f);
        // niceTime is written as minutes:seconds:hundredths, so its first five characters carry
        // only whole minutes and seconds.
        Assert.Equal("00:02", Timer.niceTime.Substring(0, 5));

        // Holding the stick for two frames brings up the third hint but not the space bar hint.
        Host.SetAxis("LeftJoyY", -1f);
        Host.Frame(Frame);
        Host.Frame(Frame);
        Assert.Contains(hints.tex3, Host.drawn);
        Assert.DoesNotContain(hints.spacebar, Host.drawn);
        // Moving the mouse as well, with the stick still held, brings up the space bar hint.
        Host.SetAxis("Mouse X", 1f);
        Host.SetAxis("LeftJoyY", -1f);
        Host.Frame(Frame);
        Host.Frame(Frame);
        Assert.Contains(hints.spacebar, Host.drawn);
    }

    [Fact]
    public void TimerWritesMinutesSecondsAndHundredths()
    {
        Make<Timer>();
        // 75.5 seconds make 1 minute, 15 seconds and 50 hundredths, hence 01:15:50.
        Host.Run(75.5f, 0.5f);
        Assert.Equal("01:15:50", Timer.niceTime);
    }

    /// <summary>
    /// The camera is tagged MainCamera so that Camera.main finds it, and camerastart chooses
    /// whether the zoom begins zoomed in.
    /// </summary>
    static camzoom ZoomLevel(bool startIn)
    {
        Profile().camerastart = startIn;
        Make<Camera>("Main Camera").tag = "MainCamera";
        Make<MenuGoTo>();
        return Make<camzoom>();
    }

    [Fact]
    public void SpaceTogglesTheZoomThatMovesTwentyDegreesASecondBetweenItsLimits()
    {
        // Starting out, the view reaches 80 degrees after one second and then stops at the
        // 85-degree limit; the 0.34 of slack is one frame's step, 20 degrees times a sixtieth of a
        // second.
        ZoomLevel(false);
        Camera cam = Camera.main;
        Host.Run(1f);
        Assert.InRange(cam.fieldOfView, 79.5f, 80.5f);
        Host.Run(1f);
        Assert.InRange(cam.fieldOfView, 85f, 85.34f);
        Host.Run(1f);
        Assert.InRange(cam.fieldOfView, 85f, 85.34f);

        // Space turns the zoom in: half a second moves the view about 10 degrees, down to 75, and
        // it then stops at the 65-degree limit, again within one frame's step.
        Host.PressKey(KeyCode.Space);
        Host.Run(0.5f);
        Assert.True(camzoom.zin);
        Assert.InRange(cam.fieldOfView, 74.8f, 75.6f);
        Host.Run(2f);
        Assert.InRange(cam.fieldOfView, 64.66f, 65f);
    }

    [Fact]
    public void TheZoomButtonTogglesThroughTheGuiMatrixAndClearsCanClickWhenPointedAt()
    {
        ZoomLevel(true);
        // At half of 1920 by 1080, the GUI matrix halves the button's layout position of 60, 400
        // to 30, 200 on the screen.
        Screen.SetResolution(960, 540, false);
        Host.Frame(Frame);
        Assert.True(MenuGoTo.canClick);
        Assert.True(camzoom.zin);

        // Pointing away from the button leaves canClick set, while pointing at the scaled button
        // clears it.
        Host.PointAt(new Vector2(300, 300));
        Host.Frame(Frame);
        Assert.True(MenuGoTo.canClick);
        Host.PointAt(new Vector2(60 / 2f, 400 / 2f));
        Host.Frame(Frame);
        Assert.False(MenuGoTo.canClick);

        // Clicking the scaled position toggles the zoom off, because this level started zoomed in;
        // clicking the unscaled position hits nothing, so the zoom stays off.
        Host.Click(new Vector2(60 / 2f, 400 / 2f));
        Host.Frame(Frame);
        Assert.False(camzoom.zin);
        Host.Click(new Vector2(60, 400));
        Host.Frame(Frame);
        Assert.False(camzoom.zin);
    }

    [Fact]
    public void TheZoomButtonIsNeitherDrawnNorClickedWhilePaused()
    {
        // While the game is paused, the button is neither drawn nor answers a click, and canClick
        // stays set.
        camzoom zoom = ZoomLevel(false);
        zoom.ButTex = new Texture();
        Host.Frame(Frame);
        Assert.Contains(zoom.ButTex, Host.drawn);
        Host.PressKey(KeyCode.Escape);
        Host.Frame(Frame);
        Host.Click(new Vector2(60, 400));
        Host.Frame(Frame);
        Assert.False(camzoom.zin);
        Assert.True(MenuGoTo.canClick);
        Assert.DoesNotContain(zoom.ButTex, Host.drawn);
    }
}
