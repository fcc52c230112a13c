/*
 * Covers the title flow. The quote screen clones one of eight quotes at the spawn, then fades and
 * loads the main menu. Music survives scene loads. Entries on the main menu react to the selector
 * standing on their mypos, to the mouse or to select, while the static ExitGame.isPause blocks
 * them. The quit dialog pauses time and takes arrows, select and GUI clicks.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests : GameTest
{
    /// <summary>Records each copy that Instantiate makes of a quote.</summary>
    class QuoteMark : MonoBehaviour
    {
        /// <summary>
        /// Static and shared by every test, so it must be cleared before use. Awake adds each
        /// instance, clones from Instantiate included.
        /// </summary>
        public static readonly List<QuoteMark> made = new List<QuoteMark>();

        void Awake() => made.Add(this);
    }

    [Fact]
    public void QuoteScreenMakesOneQuoteAtTheSpawnAndLoadsMainMenuAtEight()
    {
        SceneManager.LoadScene("quote");
        QuoteMark.made.Clear();
        quoteselect select = Make<quoteselect>();
        GameObject[] quotes = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            quotes[i] = Make<QuoteMark>("quote" + i).gameObject;
        }
        select.quote = quotes[0];
        select.quote1 = quotes[1];
        select.quote2 = quotes[2];
        select.quote3 = quotes[3];
        select.quote4 = quotes[4];
        select.quote5 = quotes[5];
        select.quote6 = quotes[6];
        select.quote7 = quotes[7];
        select.spawnLocation = new GameObject("spawn").transform;
        select.spawnLocation.position = new Vector3(1, 2, 3);
        quotestart start = Make<quotestart>();
        Host.Frame(0f);

        // The eight originals register first, so a ninth entry at index 8 is the single clone;
        // Unity names clones with a "(Clone)" suffix.
        Assert.Equal(9, QuoteMark.made.Count);
        GameObject copy = QuoteMark.made[8].gameObject;
        Assert.EndsWith("(Clone)", copy.name);
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);

        // The fade is off at 4.9 s and on by 5.1 s, then AssertLoads allows 2.8 s more for the
        // main menu.
        Host.Run(4.9f);
        Assert.False(start.fade);
        Host.Run(0.2f);
        Assert.True(start.fade);
        AssertLoads("quote", 2.8f, "mainmenu");
    }

    [Fact]
    public void MusicSurvivesSceneLoadsAndStartsAClipWheneverItFallsSilent()
    {
        SceneManager.LoadScene("logo");
        musicControl music = Make<musicControl>();
        music.flourishaudio = music.gameObject.AddComponent<AudioSource>();
        // Each clip is 44100 samples at 44100 Hz, one second long; both go into the private clips
        // field by reflection.
        AudioClip[] clips = { AudioClip.Create("a", 44100, 1, 44100, false), AudioClip.Create("b", 44100, 1, 44100, false) };
        typeof(musicControl).GetField("clips", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(music, clips);

        Host.Frame(Frame);
        Assert.True(music.flourishaudio.isPlaying);
        SceneManager.LoadScene("mainmenu");
        Assert.True(music != null);
        // After 1.5 s the first one-second clip has ended, so isPlaying again means a new clip was
        // started after the silence.
        Host.Run(1.5f);
        Assert.True(music.flourishaudio.isPlaying);
    }

    /// <summary>A title entry as the scene holds it: its ding, the selector and its place.</summary>
    static T Entry<T>(GameObject selector) where T : MonoBehaviour
    {
        T entry = Make<T>();
        FieldInfo ding = typeof(T).GetField("ding");
        // Some entry types have no ding field; GetField then returns null and the ?. skips it. The
        // selector and mypos fields must exist.
        ding?.SetValue(entry, Sound());
        typeof(T).GetField("selector").SetValue(entry, selector);
        // Every entry sits at (0, 5, 0); a test moves the selector there to select it.
        typeof(T).GetField("mypos").SetValue(entry, new Vector3(0, 5, 0));
        return entry;
    }

    /// <summary>The object that watches an entry's go flag, with its own animation.</summary>
    static Animation Watcher<T>(MonoBehaviour entry) where T : MonoBehaviour
    {
        T watcher = Make<T>();
        Animation animation = watcher.gameObject.AddComponent<Animation>();
        typeof(T).GetField("startbutton").SetValue(watcher, entry.gameObject);
        typeof(T).GetField("self").SetValue(watcher, watcher.gameObject);
        return animation;
    }

    [Fact]
    public void StartBySelectorAndSelectLoadsPlayMenuTwoSecondsLater()
    {
        SceneManager.LoadScene("mainmenu");
        GameObject selector = new GameObject("selector");
        startgame start = Entry<startgame>(selector);
        Animation cam = Watcher<cammove>(start);
        Host.Frame(Frame);

        // The entry only shows selected after a frame with the selector on its mypos.
        selector.transform.position = new Vector3(0, 5, 0);
        Host.Frame(Frame);
        Assert.True(start.selected);
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.True(start.go);
        Assert.True(start.ding.isPlaying);
        // The watcher starts the camera animation one frame after go is set.
        Host.Frame(Frame);
        Assert.True(cam.IsPlaying("menuend"));
        AssertLoads("mainmenu", 1.9f, "playmenu");
    }

    [Fact]
    public void StartIgnoresMouseAndSelectWhileTheQuitDialogIsOpen()
    {
        GameObject selector = new GameObject("selector");
        startgame start = Entry<startgame>(selector);
        selector.transform.position = new Vector3(0, 5, 0);
        Host.Frame(Frame);
        // With the static pause flag on, neither a mouse click nor Return sets go or plays the
        // ding.
        ExitGame.isPause = true;

        start.gameObject.SendMessage("OnMouseDown");
        Host.PressKey(KeyCode.Return);
        Host.Frame(Frame);
        Assert.False(start.go);
        Assert.False(start.ding.isPlaying);
    }

    [Fact]
    public void OptionsByMouseLoadsTheOptionMenu()
    {
        SceneManager.LoadScene("mainmenu");
        optionsscript options = Entry<optionsscript>(new GameObject("selector"));
        Animation cam = Watcher<optionmove>(options);
        Host.Frame(Frame);

        // Mouse over then mouse down is enough to set go, with no selector involved.
        options.gameObject.SendMessage("OnMouseOver");
        options.gameObject.SendMessage("OnMouseDown");
        Host.Frame(Frame);
        Assert.True(options.go);
        Assert.True(cam.IsPlaying("optionmove1"));
        Host.Run(2f);
        Assert.Equal("optionmenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HelpBySelectorAndReturnLoadsTheTrainingLevel()
    {
        SceneManager.LoadScene("mainmenu");
        GameObject selector = new GameObject("selector");
        HelpMenuScript help = Entry<HelpMenuScript>(selector);
        Animation cam = Watcher<FadeOutHelp>(help);
        selector.transform.position = new Vector3(0, 5, 0);
        Host.Frame(Frame);

        // Return starts the entry just as the "select" button does in the other tests.
        Host.PressKey(KeyCode.Return);
        Host.Frame(Frame);
        Assert.True(help.go);
        Assert.True(cam.IsPlaying("optionmove1"));
        Host.Run(2f);
        Assert.Equal("traininglvl", SceneManager.GetActiveScene().name);
    }

    /// <summary>The quit entry opened by select while the selector stands on it, then left unless it stays.</summary>
    static ExitGame OpenQuitDialog(bool selectorStays = false)
    {
        Profile();
        GameObject selector = new GameObject("selector");
        ExitGame exit = Entry<ExitGame>(selector);
        selector.transform.position = new Vector3(0, 5, 0);
        Host.Frame(Frame);
        // Select with the selector on the quit entry sets isPause at once, but the time scale only
        // drops to 0 on the frame after.
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.True(ExitGame.isPause);
        Host.Frame(Frame);
        Assert.Equal(0f, Time.timeScale);
        if (!selectorStays)
        {
            // Moving the selector off the entry checks that the open dialog no longer depends on
            // it.
            selector.transform.position = Vector3.zero;
        }
        return exit;
    }

    static void Press(KeyCode key)
    {
        Host.PressKey(key);
        Host.Frame(Frame);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void QuitDialogQuitsOnSelectWithQuitHighlighted(bool selectorStays)
    {
        // One DownArrow highlights quit in both cases, whether or not the selector stays on the
        // entry.
        OpenQuitDialog(selectorStays);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.True(Host.quit);
    }

    [Fact]
    public void QuitDialogDownCyclesBetweenQuitAndResume()
    {
        OpenQuitDialog();
        // The four presses alternate quit, resume, quit, resume, so Return resumes: the flag
        // clears at once and the time scale is back to 1 one frame later.
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Assert.False(ExitGame.isPause);
        Assert.False(Host.quit);
        Host.Frame(Frame);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void QuitDialogSelectDoesNothingUntilAChoiceIsHighlighted()
    {
        OpenQuitDialog();
        Press(KeyCode.DownArrow);
        // Mouse movement clears the quit highlight, so the next Return leaves the dialog open.
        Host.SetAxis("Mouse X", 0.5f);
        Host.Frame(Frame);
        Press(KeyCode.Return);
        Assert.True(ExitGame.isPause);
        Assert.False(Host.quit);
    }

    [Fact]
    public void QuitDialogButtonsAnswerClicksThroughTheGuiMatrix()
    {
        OpenQuitDialog();
        Screen.SetResolution(960, 540, false);
        // At 960x540 the GUI is scaled by half: (150, 225) hits resume, drawn at (300, 450), and
        // (150, 150) hits quit, drawn at (300, 300).
        Host.Click(new Vector2(300 / 2f, 450 / 2f));
        Host.Frame(Frame);
        Assert.False(ExitGame.isPause);
        Assert.False(Host.quit);

        // Setting the static flag reopens the dialog without another select.
        ExitGame.isPause = true;
        Host.Click(new Vector2(300 / 2f, 300 / 2f));
        Host.Frame(Frame);
        Assert.True(Host.quit);
    }
}
