/*
 * Tests of the play menu. World buttons bring a group of level buttons into view and stay locked
 * until their unlock flag in GlobalCont is set, and a back button sends the worlds away. Level
 * buttons play a sound and a camera animation and then load their scene two seconds later. Medals
 * choose a sprite from three profile flags, and level exits load a menu once the player enters
 * them. Many separate classes share field names such as lt, ding, gO, cam, bl, gr and purp, so the
 * buttons are built and read through reflection, and the theory data turns lists of numbers into
 * type names.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayMenuTests : GameTest
{
    /// <summary>
    /// Two distinct colours; after a pick, the light must show Col3.
    /// </summary>
    static readonly Color Col1 = new Color(0.2f, 0.2f, 0.2f);
    static readonly Color Col3 = new Color(0.5f, 0f, 1f);

    /// <summary>A world button as the play menu holds it, with its light, sound and the object it brings in.</summary>
    static MonoBehaviour World(Type type)
    {
        MonoBehaviour button = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
        button.gameObject.AddComponent<SpriteRenderer>();
        // The button's light, click sound, the object it brings in and its own object are all set
        // by field name.
        type.GetField("lt").SetValue(button, Make<Light>());
        type.GetField("ding").SetValue(button, Sound());
        type.GetField("gO").SetValue(button, new GameObject("levels"));
        type.GetField("self").SetValue(button, button.gameObject);
        // The null-conditional skips world types that have no col1 or col3 field, since GetField
        // then gives null.
        type.GetField("col1")?.SetValue(button, Col1);
        type.GetField("col3")?.SetValue(button, Col3);
        return button;
    }

    /// <summary>
    /// Reads a public field by name from any of the button types.
    /// </summary>
    static T Field<T>(MonoBehaviour button, string name) => (T)button.GetType().GetField(name).GetValue(button);

    /// <summary>
    /// A pick moves the levels object to (2, 15, -28) and the button to (-50, 15, -28), colours the
    /// light Col3, plays the sound and clears the glitch, and all five must hold.
    /// </summary>
    static bool Picked(MonoBehaviour button) =>
        Field<GameObject>(button, "gO").transform.position == new Vector3(2, 15, -28)
        && button.transform.position == new Vector3(-50, 15, -28)
        && Field<Light>(button, "lt").color == Col3
        && Field<AudioSource>(button, "ding").isPlaying
        && !MenuPickCounter.showGlitch;

    [Theory]
    [InlineData(typeof(WorldOnePress), null)]
    [InlineData(typeof(WorldTwoPress), "Lvl2Unlock")]
    [InlineData(typeof(WorldThreePress), "Lvl3Unlock")]
    [InlineData(typeof(WorldFourPress), "Lvl4Unlock")]
    [InlineData(typeof(minimenuclick), "Mini1Unlock")]
    public void AWorldOpensByClickAndBySelectOnceUnlocked(Type type, string unlock)
    {
        GlobalCont profile = Profile();
        if (unlock != null)
        {
            // WorldOnePress has no flag, so it is open from the start; every other world is
            // unlocked here through its named field.
            typeof(GlobalCont).GetField(unlock).SetValue(profile, true);
        }
        MonoBehaviour byClick = World(type);
        // Two frames run before any input so that the button's setup and first frame have passed.
        Host.Run(2 * Frame);
        // The glitch is set first so that a pick must clear it.
        MenuPickCounter.showGlitch = true;
        byClick.gameObject.SendMessage("OnMouseDown");
        Assert.True(Picked(byClick));

        // Reloading playmenu gives the selection path a button of its own.
        SceneManager.LoadScene("playmenu");
        MonoBehaviour bySelect = World(type);
        Host.Run(2 * Frame);
        MenuPickCounter.showGlitch = true;
        bySelect.gameObject.SendMessage("OnTriggerStay");
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.True(Picked(bySelect));
    }

    [Theory]
    [InlineData(typeof(WorldTwoPress), "Lvl2Unlock")]
    [InlineData(typeof(WorldThreePress), "Lvl3Unlock")]
    [InlineData(typeof(WorldFourPress), "Lvl4Unlock")]
    [InlineData(typeof(minimenuclick), "Mini1Unlock")]
    public void ALockedWorldIgnoresClicksAndSelectUntilItsFlagIsSet(Type type, string unlock)
    {
        GlobalCont profile = Profile();
        MonoBehaviour button = World(type);
        Host.Run(2 * Frame);
        // A click, a selection and Return are all tried while the world is locked.
        MenuPickCounter.showGlitch = true;
        button.gameObject.SendMessage("OnMouseDown");
        button.gameObject.SendMessage("OnTriggerStay");
        Host.PressKey(KeyCode.Return);
        Host.Frame(Frame);
        // No sound has played, the button is still at its starting position of zero and the glitch
        // is unchanged.
        Assert.False(Field<AudioSource>(button, "ding").isPlaying);
        Assert.Equal(Vector3.zero, button.transform.position);
        Assert.True(MenuPickCounter.showGlitch);

        // The flag is set after the button has started, and a single frame later a click picks the
        // world, so the lock is not read only once at the start.
        typeof(GlobalCont).GetField(unlock).SetValue(profile, true);
        Host.Frame(Frame);
        button.gameObject.SendMessage("OnMouseDown");
        Assert.True(Picked(button));
    }

    [Fact]
    public void BackButtonSendsTheWorldsAwayAndSetsTheGlitch()
    {
        // The light starts at Col3 so that the back button's reset to white shows.
        MonoBehaviour back = World(typeof(WorldBackButton));
        Light light = Field<Light>(back, "lt");
        light.color = Col3;
        Host.Frame(Frame);
        back.gameObject.SendMessage("OnTriggerStay");
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.True(MenuPickCounter.showGlitch);
        // Back turns the light white, moves the back button to (-70, 15, -28) and moves its levels
        // object to (2, 15, -28).
        Assert.Equal(Color.white, light.color);
        Assert.Equal(new Vector3(-70, 15, -28), back.transform.position);
        Assert.Equal(new Vector3(2, 15, -28), Field<GameObject>(back, "gO").transform.position);
    }

    /// <summary>
    /// The theory covers only the listed level numbers, each of which maps lvlNclick to scene lvlN.
    /// </summary>
    public static TheoryData<Type, string> LevelButtons()
    {
        TheoryData<Type, string> data = new TheoryData<Type, string>();
        foreach (int n in new[] { 1, 2, 3, 4, 5, 6, 7, 10, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40 })
        {
            // The name carries the Game assembly, so Type.GetType finds the game's class.
            data.Add(Type.GetType("lvl" + n + "click, Game"), "lvl" + n);
        }
        for (int n = 1; n <= 6; n++)
        {
            data.Add(Type.GetType("mini" + n + "click, Game"), "mini" + n);
        }
        // The tutorial buttons do not follow the lvlN pattern, so each is paired with its scene by
        // hand.
        data.Add(typeof(tutclick), "tut1");
        data.Add(typeof(tut1click), "tut1_1");
        data.Add(typeof(tut2click), "tut2");
        return data;
    }

    /// <summary>A level button on the select screen with its sound and the camera that animates away.</summary>
    static MonoBehaviour LevelButton(Type type)
    {
        // A level button needs only its sound and a camera whose Animation plays the leaving move.
        MonoBehaviour button = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
        type.GetField("ding").SetValue(button, Sound());
        Camera cam = Make<Camera>();
        cam.gameObject.AddComponent<Animation>();
        type.GetField("cam").SetValue(button, cam);
        return button;
    }

    /// <summary>
    /// The sound and the menubackoption animation start at once, and the scene is still playmenu at
    /// 1.9 seconds but has changed by 2.0.
    /// </summary>
    static void AssertLoadsTwoSecondsLater(MonoBehaviour button, string scene)
    {
        Assert.True(Field<AudioSource>(button, "ding").isPlaying);
        Assert.True(Field<Camera>(button, "cam").GetComponent<Animation>().IsPlaying("menubackoption"));
        AssertLoads("playmenu", 1.9f, scene);
    }

    [Theory]
    [MemberData(nameof(LevelButtons))]
    public void ALevelButtonLoadsItsSceneByClickOrBySelect(Type type, string scene)
    {
        SceneManager.LoadScene("playmenu");
        MonoBehaviour byClick = LevelButton(type);
        Host.Frame(Frame);
        // OnMouseExit is sent first to give a resting scale, and hovering must then enlarge both x
        // and y.
        byClick.gameObject.SendMessage("OnMouseExit");
        Vector3 resting = byClick.transform.localScale;
        byClick.gameObject.SendMessage("OnMouseOver");
        Assert.True(byClick.transform.localScale.x > resting.x && byClick.transform.localScale.y > resting.y);
        byClick.gameObject.SendMessage("OnMouseDown");
        AssertLoadsTwoSecondsLater(byClick, scene);

        SceneManager.LoadScene("playmenu");
        MonoBehaviour bySelect = LevelButton(type);
        Host.Frame(Frame);
        // The selection path uses Return in place of the select button.
        bySelect.gameObject.SendMessage("OnTriggerStay");
        Host.PressKey(KeyCode.Return);
        Host.Frame(Frame);
        AssertLoadsTwoSecondsLater(bySelect, scene);
    }

    [Fact]
    public void ALevelButtonNeedsSelectionAndWaitsWhileTimeIsStopped()
    {
        SceneManager.LoadScene("playmenu");
        lvl1click button = (lvl1click)LevelButton(typeof(lvl1click));
        Host.Frame(Frame);
        button.gameObject.SendMessage("OnTriggerStay");
        // Leaving drops the selection and brings the scale back to (0.3, 0.6, 1), so the select
        // press that follows does not start the load.
        button.gameObject.SendMessage("OnTriggerExit");
        Assert.Equal(new Vector3(0.3f, 0.6f, 1f), button.transform.localScale);
        Host.PressButton("select");
        Host.Frame(Frame);
        Assert.False(button.go);

        button.gameObject.SendMessage("OnMouseDown");
        // With timeScale at zero, game time stands still, so three frames' worth of seconds pass
        // without the load.
        Time.timeScale = 0;
        Host.Run(3f);
        Assert.Equal("playmenu", SceneManager.GetActiveScene().name);
        Time.timeScale = 1;
        // Once time runs again, two seconds are enough to reach lvl1.
        Host.Run(2f);
        Assert.Equal("lvl1", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Medal types use lvlNmedal and MiniNmedal, and the stage name is the prefix of the profile's
    /// blue, green and purple fields, as in lvl10blue.
    /// </summary>
    public static TheoryData<Type, string> Medals()
    {
        TheoryData<Type, string> data = new TheoryData<Type, string>();
        foreach (int n in new[] { 1, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 })
        {
            data.Add(Type.GetType("lvl" + n + "medal, Game"), "lvl" + n);
        }
        for (int n = 1; n <= 6; n++)
        {
            // Mini medal classes start with a capital M, while their stage names are lowercase.
            data.Add(Type.GetType("Mini" + n + "medal, Game"), "mini" + n);
        }
        return data;
    }

    [Theory]
    [MemberData(nameof(Medals))]
    public void AMedalShowsBlueOverGreenOverPurpleElseTheSpriteStays(Type type, string stage)
    {
        // Each call to Shown reloads playmenu, sets the three flags, adds a new medal holding the
        // placed sprite and runs one frame.
        Sprite placed = new Sprite(), blue = new Sprite(), green = new Sprite(), purple = new Sprite();
        Sprite Shown(bool b, bool g, bool p)
        {
            SceneManager.LoadScene("playmenu");
            // The profile made by an earlier call is reused when GlobalCont.control still points
            // at it, so no second one is made.
            GlobalCont profile = GlobalCont.control != null ? GlobalCont.control : Profile();
            typeof(GlobalCont).GetField(stage + "blue").SetValue(profile, b);
            typeof(GlobalCont).GetField(stage + "green").SetValue(profile, g);
            typeof(GlobalCont).GetField(stage + "purple").SetValue(profile, p);
            GameObject medal = new GameObject(type.Name);
            SpriteRenderer sprite = medal.AddComponent<SpriteRenderer>();
            sprite.sprite = placed;
            Component script = medal.AddComponent(type);
            type.GetField("bl").SetValue(script, blue);
            type.GetField("gr").SetValue(script, green);
            type.GetField("purp").SetValue(script, purple);
            Host.Frame(Frame);
            return sprite.sprite;
        }

        // No flag keeps the placed sprite; purple alone gives purple; green wins over purple; blue
        // wins over both.
        Assert.Same(placed, Shown(false, false, false));
        Assert.Same(purple, Shown(false, false, true));
        Assert.Same(green, Shown(false, true, true));
        Assert.Same(blue, Shown(true, true, true));
    }

    [Theory]
    [InlineData(typeof(playmenugo), "playmenu")]
    [InlineData(typeof(MainmenuGo), "mainmenu")]
    public void AnExitLoadsItsMenuTwoSecondsAfterThePlayerEnters(Type type, string scene)
    {
        SceneManager.LoadScene("lvl1");
        GameObject exit = new GameObject(type.Name);
        exit.AddComponent(type);
        // Two colliders are made, and the test expects only the one on the object named Player1 to
        // start the exit.
        Collider other = Make<BoxCollider>("Player2");
        Collider player = Make<BoxCollider>("Player1");
        Host.Frame(Frame);
        // The collider goes in as the argument of OnTriggerEnter, and after three seconds the
        // scene is still lvl1.
        exit.SendMessage("OnTriggerEnter", other);
        Host.Run(3f);
        Assert.Equal("lvl1", SceneManager.GetActiveScene().name);

        // The player entering starts the load, which lands between 1.9 and 2.0 seconds later.
        exit.SendMessage("OnTriggerEnter", player);
        AssertLoads("lvl1", 1.9f, scene);
    }
}
