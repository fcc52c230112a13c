/*
 * Runs every results script in the table against one profile and a "stage" scene. Reaching the
 * goal with a Player1 collider sets the stage's finish flag at once, and about two seconds later
 * the results show. The script then writes the best time, the formatted time and one medal, from
 * Timer.timer against the blue and green limits. Its three choices are reached by arrow keys,
 * stick, select or GUI clicks and lead to the next scene, the play menu or a restart.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ResultsTests : GameTest
{
    /// <summary>Each results script: the stage fields it writes, its blue and green limits, and the scene its first button loads.</summary>
    public static TheoryData<Type, string, float, float, string> Scripts() => new TheoryData<Type, string, float, float, string>
    {
        { typeof(lvltut1_1go), "lvl1", 10, 13, "tut1_1" },
        { typeof(lvl1go), "lvl2", 13, 17, "lvl1" },
        { typeof(lvl2go), "lvl3", 12, 18, "lvl2" },
        { typeof(lvl3go), "lvl4", 20, 30, "lvl3" },
        { typeof(lvl4go), "lvl5", 33, 40, "lvl4" },
        { typeof(lvl4_1go), "lvl6", 38, 45, "tut2" },
        { typeof(lvl5go), "lvl7", 30, 50, "lvl5" },
        { typeof(lvl6go), "lvl8", 40, 50, "lvl6" },
        { typeof(lvl7go), "lvl9", 35, 45, "lvl7" },
        { typeof(lvl9go), "lvl11", 75, 105, "lvl9" },
        { typeof(lvl10go), "lvl12", 100, 130, "lvl10" },
        { typeof(lvl11go), "lvl13", 115, 140, "lvl11" },
        { typeof(lvl12go), "lvl14", 90, 110, "lvl12" },
        { typeof(lvl13go), "lvl15", 80, 105, "lvl13" },
        { typeof(lvl14go), "lvl16", 100, 115, "lvl14" },
        { typeof(lvl15go), "lvl17", 120, 150, "lvl15" },
        { typeof(lvl16go), "lvl18", 35, 55, "lvl16" },
        { typeof(lvl17go), "lvl19", 50, 70, "lvl17" },
        { typeof(SecondSetEnd), "lvl20", 75, 105, "playmenu" },
        { typeof(lvl22go), "lvl21", 50, 75, "lvl22" },
        { typeof(lvl23go), "lvl22", 95, 115, "lvl23" },
        { typeof(lvl24go), "lvl23", 75, 115, "lvl24" },
        { typeof(lvl25go), "lvl24", 92, 120, "lvl25" },
        { typeof(lvl26go), "lvl25", 72, 100, "lvl26" },
        { typeof(lvl27go), "lvl26", 95, 130, "lvl27" },
        { typeof(lvl28go), "lvl27", 100, 140, "lvl28" },
        { typeof(lvl29go), "lvl28", 120, 140, "lvl29" },
        { typeof(lvl30go), "lvl29", 85, 115, "lvl30" },
        { typeof(ThirdSetEnd), "lvl30", 140, 165, "playmenu" },
        { typeof(lvl32go), "lvl31", 185, 225, "lvl32" },
        { typeof(lvl33go), "lvl32", 195, 235, "lvl33" },
        { typeof(lvl34go), "lvl33", 200, 225, "lvl34" },
        { typeof(lvl35go), "lvl34", 155, 180, "lvl35" },
        { typeof(lvl36go), "lvl35", 160, 185, "lvl36" },
        { typeof(lvl37go), "lvl36", 125, 160, "lvl37" },
        { typeof(lvl38go), "lvl37", 140, 170, "lvl38" },
        { typeof(lvl39go), "lvl38", 200, 230, "lvl39" },
        { typeof(lvl40go), "lvl39", 145, 180, "lvl40" },
        { typeof(FourthSetEnd), "lvl40", 220, 240, "playmenu" },
        { typeof(Mini1Fin), "mini1", 22, 25, "mini2" },
        { typeof(Mini2Fin), "mini2", 23, 27, "mini3" },
        { typeof(Mini3Fin), "mini3", 26, 30, "mini4" },
        { typeof(Mini4Fin), "mini4", 40, 45, "mini5" },
        { typeof(Mini5Fin), "mini5", 45, 48, "mini6" },
        { typeof(Mini6Fin), "mini6", 37, 42, "playmenu" },
    };

    /// <summary>
    /// Holds the profile that Stage and Medal read. Goal reuses GlobalCont.control when it exists,
    /// so several Finished runs in one test build up records on the same profile.
    /// </summary>
    GlobalCont profile;
    Collider player;

    /// <summary>The level's scene with its goal: the results script, its ending sound, and the player.</summary>
    MonoBehaviour Goal(Type type)
    {
        // Each call reloads "stage" and makes a new results object named after its type, with the
        // public ending field given a fresh sound.
        SceneManager.LoadScene("stage");
        profile = GlobalCont.control != null ? GlobalCont.control : Profile();
        MonoBehaviour results = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
        type.GetField("ending").SetValue(results, Sound());
        player = Make<CapsuleCollider>("Player1");
        player.tag = "Player1";
        return results;
    }

    /// <summary>Reaches the goal and waits until the results show.</summary>
    MonoBehaviour Finished(Type type)
    {
        MonoBehaviour results = Goal(type);
        Host.Frame(Frame);
        results.gameObject.SendMessage("OnTriggerEnter", player);
        // The extra 2 s plus a frame covers the delay between reaching the goal and the results
        // appearing.
        Host.Run(2f + Frame);
        return results;
    }

    /// <summary>
    /// The stage prefix and the suffix name one GlobalCont field, e.g. "lvl3" + "best" gives
    /// lvl3best. A missing field makes GetField return null and the call throw.
    /// </summary>
    T Stage<T>(string stage, string field) => (T)typeof(GlobalCont).GetField(stage + field).GetValue(profile);

    /// <summary>
    /// The names of the set flags are joined, so "blue" means blue alone is set and two flags would
    /// read e.g. "bluegreen".
    /// </summary>
    string Medal(string stage) =>
        (Stage<bool>(stage, "blue") ? "blue" : "") + (Stage<bool>(stage, "green") ? "green" : "") + (Stage<bool>(stage, "purple") ? "purple" : "");

    [Theory]
    [MemberData(nameof(Scripts))]
    public void AResultsScriptRecordsTheRunAndLeadsOnToTheNextScene(Type type, string stage, float lower, float upper, string next)
    {
        MonoBehaviour results = Goal(type);
        Make<Timer>();
        Make<MenuGoTo>();
        // For lvl1go, lower is 10, so 7 s pass before the goal. The recorded best is checked
        // against 8.95 to 9.1, about 7 s plus the 2 s wait until the results show, which is under
        // the blue limit.
        Host.Run(lower - 3f, 0.1f);
        // A collider that is not Player1 leaves finish false; the player sets it before any frame
        // runs.
        results.gameObject.SendMessage("OnTriggerEnter", Make<CapsuleCollider>("crate"));
        Assert.False(Stage<bool>(stage, "finish"));
        results.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(Stage<bool>(stage, "finish"));

        // These keys come before the results show: after 1.9 s the ending is silent and the scene
        // is still "stage". Only at about 2 s does the ending play.
        Host.PressKey(KeyCode.DownArrow);
        Host.Frame(Frame);
        Host.PressKey(KeyCode.Return);
        Host.Run(1.9f);
        AudioSource ending = (AudioSource)type.GetField("ending").GetValue(results);
        Assert.False(ending.isPlaying);
        Assert.Equal("stage", SceneManager.GetActiveScene().name);
        Host.Run(0.1f + Frame);
        Assert.True(ending.isPlaying);
        Assert.InRange(Stage<float>(stage, "best"), lower - 1.05f, lower - 0.9f);
        Assert.Matches(@"^\d\d:\d\d:\d\d$", Stage<string>(stage, "time"));
        // The formatted time must appear among the labels the test host recorded from the GUI.
        Assert.Contains(Stage<string>(stage, "time"), Host.labels);
        Assert.Equal("blue", Medal(stage));

        // One DownArrow highlights the first choice, and select loads the scene in the table's
        // last column.
        Host.PressKey(KeyCode.DownArrow);
        Host.Frame(Frame);
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.Equal(next, SceneManager.GetActiveScene().name);
    }

    [Theory]
    [MemberData(nameof(Scripts))]
    public void MedalsFollowTheLimitsAndASlowerRunKeepsTheBetterMedalAndTime(Type type, string stage, float lower, float upper, string next)
    {
        // Timer.timer is set directly. For lvl1go, upper is 13, so 14 gives purple and is stored
        // exactly as the best.
        Timer.timer = upper + 1f;
        Finished(type);
        Assert.Equal("purple", Medal(stage));
        Assert.Equal(upper + 1f, Stage<float>(stage, "best"));

        // While the results are shown, a new timer value is picked up on the next frame. Lower +
        // 0.5 upgrades to green and replaces the best, while upper + 0.005 afterwards keeps green
        // and the faster best.
        Timer.timer = lower + 0.5f;
        Host.Frame(Frame);
        Assert.Equal("green", Medal(stage));
        Timer.timer = upper + 0.005f;
        Host.Frame(Frame);
        Assert.Equal("green", Medal(stage));
        Assert.Equal(lower + 0.5f, Stage<float>(stage, "best"));

        // The next runs: a slower one keeps green and the best, a blue one replaces both.
        Timer.timer = upper + 9f;
        Finished(type);
        Assert.Equal("green", Medal(stage));
        Assert.Equal(lower + 0.5f, Stage<float>(stage, "best"));
        Timer.timer = lower + 0.005f;
        Finished(type);
        Assert.Equal("blue", Medal(stage));
        Assert.Equal(lower + 0.005f, Stage<float>(stage, "best"));
        // A later, slower value shown after a blue run leaves blue and the blue best in place.
        Timer.timer = lower + 1f;
        Finished(type);
        Timer.timer = upper + 1f;
        Host.Frame(Frame);
        Assert.Equal("blue", Medal(stage));
        Assert.Equal(lower + 0.005f, Stage<float>(stage, "best"));
    }

    [Theory]
    [MemberData(nameof(Scripts))]
    public void TheThreeButtonsAnswerClicksThroughTheGuiMatrix(Type type, string stage, float lower, float upper, string next)
    {
        // At 960x540 the buttons sit at half their GUI coordinates. The first button, at (340,
        // 225), is hit at (170, 112.5), the second at (170, 212.5) and the third at (170, 312.5).
        Screen.SetResolution(960, 540, false);
        Timer.timer = upper;
        Finished(type);
        Host.Click(new Vector2(340 / 2f, 225 / 2f));
        Host.Frame(Frame);
        Assert.Equal(next, SceneManager.GetActiveScene().name);

        Finished(type);
        Host.Click(new Vector2(340 / 2f, 425 / 2f));
        Host.Frame(Frame);
        Assert.Equal("playmenu", SceneManager.GetActiveScene().name);

        MonoBehaviour results = Finished(type);
        int index = SceneManager.GetActiveScene().buildIndex;
        // The unscaled position misses the restart button, so the results object survives; the
        // scaled click hits it.
        Host.Click(new Vector2(340, 625));
        Host.Frame(Frame);
        Assert.True(results != null);
        Host.Click(new Vector2(340 / 2f, 625 / 2f));
        Host.Frame(Frame);
        // A restart destroys the results object and reloads a scene with the same name and build
        // index.
        Assert.True(results == null);
        Assert.Equal("stage", SceneManager.GetActiveScene().name);
        Assert.Equal(index, SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Reads the private bool fields resume, menu and restart in that order and returns the first
    /// that is set, or "none" if all are clear.
    /// </summary>
    static string Highlight(MonoBehaviour results)
    {
        foreach (string choice in new[] { "resume", "menu", "restart" })
        {
            if ((bool)results.GetType().GetField(choice, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(results))
            {
                return choice;
            }
        }
        return "none";
    }

    static string Step(MonoBehaviour results, KeyCode? key, float stick = 0f, float mouse = 0f)
    {
        if (key.HasValue)
        {
            Host.PressKey(key.Value);
        }
        // Both axes are set every step, to zero by default, so a stick or mouse value from the
        // last step does not carry over.
        Host.SetAxis("LeftJoyY", stick);
        Host.SetAxis("Mouse X", mouse);
        Host.Frame(Frame);
        return Highlight(results);
    }

    [Theory]
    [MemberData(nameof(Scripts))]
    public void ArrowsAndTheStickCycleTheHighlightAndTheMouseClearsIt(Type type, string stage, float lower, float upper, string next)
    {
        MonoBehaviour results = Goal(type);
        Host.Frame(Frame);
        // Before the results show, arrows leave every choice clear.
        Assert.Equal("none", Step(results, KeyCode.DownArrow));
        results.gameObject.SendMessage("OnTriggerEnter", player);
        Host.Run(2f + Frame);

        // Once shown, Up from no highlight stays clear, while Down starts at resume. Down then
        // goes resume, menu, restart and back to resume; Up runs the same ring in reverse.
        Assert.Equal("none", Step(results, KeyCode.UpArrow));
        Assert.Equal("resume", Step(results, KeyCode.DownArrow));
        Assert.Equal("menu", Step(results, KeyCode.DownArrow));
        Assert.Equal("restart", Step(results, KeyCode.DownArrow));
        Assert.Equal("resume", Step(results, KeyCode.DownArrow));
        Assert.Equal("restart", Step(results, KeyCode.UpArrow));
        Assert.Equal("menu", Step(results, KeyCode.UpArrow));
        Assert.Equal("resume", Step(results, KeyCode.UpArrow));

        // A held stick moves one step until it comes back to rest.
        Assert.Equal("menu", Step(results, null, -1f));
        // A held -1 has moved once already, so it does not step again; returning to 0 re-arms it
        // and +1 moves up.
        Assert.Equal("menu", Step(results, null, -1f));
        Assert.Equal("menu", Step(results, null));
        Assert.Equal("resume", Step(results, null, 1f));
        // Any Mouse X movement clears the highlight, so the following select does nothing and the
        // scene stays "stage".
        Assert.Equal("none", Step(results, null, 0f, 1f));
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.Equal("stage", SceneManager.GetActiveScene().name);
    }
}
