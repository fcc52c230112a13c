/*
 * Tests of the option menu's buttons for brightness, frame rate, full screen and camera start, and
 * of the back button. A button is used either by a click, with OnMouseDown sent to it directly, or
 * by selection, with OnTriggerStay followed by the select button or the Return key. The tests
 * check the value written to the GlobalCont profile, the engine setting it leads to, and the
 * sprite colour, which is red for the current choice and black for the others. Frames are run
 * between the input and the checks so that the buttons' per-frame code can react.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OptionsTests : GameTest
{
    /// <summary>An option button as the options scene holds it: a sprite and its click sound.</summary>
    static T Option<T>() where T : MonoBehaviour
    {
        // Each option type declares its own public field named cl, so the click sound is set
        // through reflection; the sound has a one-second clip, so playing it would show in
        // isPlaying.
        T option = Make<T>();
        option.gameObject.AddComponent<SpriteRenderer>();
        typeof(T).GetField("cl").SetValue(option, Sound());
        return option;
    }

    /// <summary>
    /// The colour of the button's sprite, which is how the tests read its highlight.
    /// </summary>
    static Color Shown(Component option) => option.GetComponent<SpriteRenderer>().color;

    [Fact]
    public void BrightnessButtonsSetTheirValueAndOnlyTheCurrentShowsRed()
    {
        GlobalCont profile = Profile();
        Br1 br1 = Option<Br1>();
        Br2 br2 = Option<Br2>();
        Br3 br3 = Option<Br3>();
        Br4 br4 = Option<Br4>();
        // After one frame, with the profile as it was made, the first brightness button shows red.
        Host.Frame(Frame);
        Assert.Equal(Color.red, Shown(br1));

        // The click path, where br3 stands for a brightness of 0.3 and only it turns red.
        br3.gameObject.SendMessage("OnMouseDown");
        Host.Frame(Frame);
        Assert.Equal(0.3f, profile.BrCont);
        Assert.Equal(Color.red, Shown(br3));
        Assert.Equal(Color.black, Shown(br1));
        Assert.Equal(Color.black, Shown(br4));

        // The selection path: staying on br2 and pressing select over two frames sets 0.2 and
        // moves the red highlight to br2.
        br2.gameObject.SendMessage("OnTriggerStay");
        Host.PressButton("select");
        Host.Run(2 * Frame);
        Assert.Equal(0.2f, profile.BrCont);
        Assert.Equal(Color.red, Shown(br2));
        Assert.Equal(Color.black, Shown(br3));

        // br2 is left before select is pressed, and the test expects 0.4, so the exit must keep
        // br2 from taking that press as well.
        br2.gameObject.SendMessage("OnTriggerExit");
        br4.gameObject.SendMessage("OnMouseDown");
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.Equal(0.4f, profile.BrCont);
    }

    [Fact]
    public void FrameRateButtonsSetOneFlagThatTheProfileAppliesAndHighlights()
    {
        GlobalCont profile = Profile();
        FPS30 fps30 = Option<FPS30>();
        FPS60 fps60 = Option<FPS60>();
        FPS120 fps120 = Option<FPS120>();
        FPS240 fps240 = Option<FPS240>();

        fps120.gameObject.SendMessage("OnMouseDown");
        // Two frames leave room for the click to set its flag and for the profile to apply it as
        // targetFrameRate.
        Host.Run(2 * Frame);
        // Exactly one of the four flags is set at a time.
        Assert.True(profile.high && !profile.low && !profile.mid && !profile.suphigh);
        Assert.Equal(120, Application.targetFrameRate);
        Assert.Equal(Color.red, Shown(fps120));
        Assert.Equal(Color.black, Shown(fps30));

        // Return works like the select button for a button the player is staying on.
        fps240.gameObject.SendMessage("OnTriggerStay");
        Host.PressKey(KeyCode.Return);
        Host.Run(2 * Frame);
        Assert.Equal(240, Application.targetFrameRate);
        Assert.Equal(Color.black, Shown(fps120));

        fps30.gameObject.SendMessage("OnMouseDown");
        Host.Run(2 * Frame);
        Assert.Equal(30, Application.targetFrameRate);
        fps60.gameObject.SendMessage("OnMouseDown");
        Host.Run(2 * Frame);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(Color.red, Shown(fps60));
        Assert.Equal(Color.black, Shown(fps30));
    }

    [Fact]
    public void FullscreenButtonTogglesTheFlagAndTheResolution()
    {
        FScreenButt button = Option<FScreenButt>();
        // The screen is windowed at 1280 by 720, so the button starts black.
        Screen.SetResolution(1280, 720, false);
        Host.Frame(Frame);
        Assert.Equal(Color.black, Shown(button));

        // Going to full screen sets the flag and takes the display's own width, which is 1920 in
        // this test world.
        button.gameObject.SendMessage("OnMouseDown");
        Host.Frame(Frame);
        Assert.True(fullscreenscr.full);
        Assert.True(Screen.fullScreen);
        Assert.Equal(1920, Screen.width);
        Assert.Equal(Color.red, Shown(button));

        // Selecting the button again leaves full screen and brings the height back to 720.
        button.gameObject.SendMessage("OnTriggerStay");
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.False(fullscreenscr.full);
        Assert.False(Screen.fullScreen);
        Assert.Equal(720, Screen.height);
    }

    /// <summary>A level's main camera, set to its widest view, and its zoom.</summary>
    static Camera Level()
    {
        // The camera is tagged so that the zoom script finds it, and 85 degrees is the wide limit
        // the zoom works from.
        Camera cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.fieldOfView = 85;
        Make<camzoom>();
        return cam;
    }

    [Fact]
    public void CameraButtonsSetWhereTheZoomCameraStarts()
    {
        // close_cam sets camerastart and becomes the red choice, while far_cam turns black.
        GlobalCont profile = Profile();
        close_cam close = Option<close_cam>();
        far_cam far = Option<far_cam>();
        close.gameObject.SendMessage("OnMouseDown");
        Host.Frame(Frame);
        Assert.True(profile.camerastart);
        Assert.Equal(Color.red, Shown(close));
        Assert.Equal(Color.black, Shown(far));

        SceneManager.LoadScene("lvl1");
        Camera cam = Level();
        // With camerastart set, the zoom goes from 85 to 65 degrees at 20 degrees a second, which
        // takes one second, so 1.5 seconds leaves time to spare.
        Host.Run(1.5f);
        Assert.True(camzoom.zin);
        Assert.InRange(cam.fieldOfView, 64.5f, 65f);

        // A new far_cam is made in the reloaded option menu and selected there.
        SceneManager.LoadScene("optionmenu");
        far = Option<far_cam>();
        Host.Frame(Frame);
        far.gameObject.SendMessage("OnTriggerStay");
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.False(profile.camerastart);
        SceneManager.LoadScene("lvl1");
        cam = Level();
        // With camerastart cleared, the view stays exactly at 85 degrees and never zooms.
        Host.Run(0.5f);
        Assert.False(camzoom.zin);
        Assert.Equal(85f, cam.fieldOfView);
    }

    [Fact]
    public void BackSavesTheProfileAndLoadsTheMainMenu()
    {
        // The option menu is loaded first, so the later change to mainmenu shows as a switch of
        // the active scene.
        SceneManager.LoadScene("optionmenu");
        GlobalCont profile = Profile();
        profile.BrCont = 0.2f;
        opButtBack back = Make<opButtBack>();
        back.gameObject.AddComponent<SpriteRenderer>();
        back.ding = Sound();
        menuback watcher = Make<menuback>();
        // The menu animation is played on this Animation, and the test reads it through the
        // watcher's object.
        Animation cam = watcher.gameObject.AddComponent<Animation>();
        watcher.startbutton = back.gameObject;
        watcher.self = watcher.gameObject;
        // The glitch is set beforehand so that the back click must visibly clear it.
        MenuPickCounter.showGlitch = true;
        Host.Frame(Frame);

        // Saving happens inside the click itself, before any frame runs, and the file is JSON
        // holding the profile's public fields.
        back.gameObject.SendMessage("OnMouseDown");
        Assert.True(back.go);
        Assert.False(MenuPickCounter.showGlitch);
        string saved = File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat");
        Assert.Contains("\"BrCont\":0.2", saved);
        // The animation starts on the next frame, and the main menu is active within two seconds.
        Host.Frame(Frame);
        Assert.True(cam.IsPlaying("menubackoption"));
        Host.Run(2f);
        Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
    }
}
