/*
 * Drives level props through Unity message calls and the test host's frames. The purple trigger
 * sets the player's light to its col1 and plays a sound. Each coloured wall opens or closes by its
 * collider and material to follow that light. The MG1 switch removes its wall once, on the first
 * Player1 contact. The smaller props are checked at fixed points in time.
 */
using UnityEngine;
using Xunit;

public class PropsTests : GameTest
{
    /// <summary>
    /// The colour given to the player's col1, which the light must take after entering a
    /// purpchangescript trigger.
    /// </summary>
    static readonly Color Purple = new Color(0.6f, 0f, 1f);
    static readonly Material Open = new Material(), Closed = new Material();

    /// <summary>The player as a level holds it: tagged Player1, with its light and colorchange.</summary>
    static colorchange Player()
    {
        colorchange player = Make<colorchange>("Player1");
        player.tag = "Player1";
        player.lt = player.gameObject.AddComponent<Light>();
        player.col1 = Purple;
        player.gameObject.AddComponent<CapsuleCollider>();
        return player;
    }

    /// <summary>
    /// Each wall type must declare public fields named open and closed; GetField would return null
    /// for a missing one and SetValue would then throw.
    /// </summary>
    static T Wall<T>() where T : MonoBehaviour
    {
        T wall = Make<T>();
        wall.gameObject.AddComponent<BoxCollider>();
        wall.gameObject.AddComponent<MeshRenderer>();
        typeof(T).GetField("open").SetValue(wall, Open);
        typeof(T).GetField("closed").SetValue(wall, Closed);
        return wall;
    }

    /// <summary>
    /// A wall counts as open only when its collider is off and it shows the open material; IsClosed
    /// is the exact reverse.
    /// </summary>
    static bool IsOpen(Component wall) =>
        !wall.GetComponent<BoxCollider>().enabled && wall.GetComponent<MeshRenderer>().material == Open;

    static bool IsClosed(Component wall) =>
        wall.GetComponent<BoxCollider>().enabled && wall.GetComponent<MeshRenderer>().material == Closed;

    [Fact]
    public void APurpleTriggerTurnsTheLightAndTheWallsFollowIt()
    {
        colorchange player = Player();
        purpchangescript change = Make<purpchangescript>();
        Collider trigger = change.gameObject.AddComponent<BoxCollider>();
        change.colchange = Sound();
        sc_purpwall purple = Wall<sc_purpwall>();
        sc_greenwall green = Wall<sc_greenwall>();
        sc_whitewall white = Wall<sc_whitewall>();
        sc_portal portal = Make<sc_portal>();
        portal.Player = player.gameObject;
        portal.Portal = Make<CapsuleCollider>("portal").gameObject;
        // Before any trigger the light is white, so only the white wall is open and the portal's
        // collider is still disabled.
        Host.Frame(Frame);
        Assert.True(IsOpen(white) && IsClosed(purple) && IsClosed(green));
        Assert.False(portal.Portal.GetComponent<CapsuleCollider>().enabled);

        // Both sides of the contact are delivered. The player's colorchange sees the trigger's
        // collider and the purpchangescript sees the player's, so the light change and the sound
        // are each checked.
        player.gameObject.SendMessage("OnTriggerEnter", trigger);
        change.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Host.Frame(Frame);
        Assert.Equal(Purple, player.lt.color);
        Assert.True(change.colchange.isPlaying);
        Assert.True(IsOpen(purple) && IsClosed(white) && IsClosed(green));
        Assert.True(portal.Portal.GetComponent<CapsuleCollider>().enabled);

        // Entering again with the light already purple is silent.
        Host.Run(1.5f);
        player.gameObject.SendMessage("OnTriggerEnter", trigger);
        change.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Host.Frame(Frame);
        Assert.False(change.colchange.isPlaying);

        // The light is changed directly, with no trigger, so the walls must read the light colour
        // each frame rather than react to the trigger.
        player.lt.color = Color.green;
        Host.Frame(Frame);
        Assert.True(IsOpen(green) && IsClosed(purple) && IsClosed(white));
    }

    [Fact]
    public void OnlyATriggerWithPurpchangescriptTurnsTheLight()
    {
        colorchange player = Player();
        // A plain collider named "rock" carries no purpchangescript, so the light keeps its
        // starting white.
        player.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("rock"));
        Assert.Equal(Color.white, player.lt.color);
    }

    [Fact]
    public void TheSwitchFiresOnceForPlayer1()
    {
        MG1 button = Make<MG1>();
        button.wall = new GameObject("wall");
        button.check = Make<MeshRenderer>("check").gameObject;
        button.dark = new Material();
        button.gone = Sound();
        // The collider only has the name Player1 and no tag is set, yet it still fires the switch.
        Collider player = Make<CapsuleCollider>("Player1");
        Host.Frame(Frame);
        // A crate entering the switch leaves the wall in place.
        button.gameObject.SendMessage("OnTriggerEnter", Make<BoxCollider>("crate"));
        Host.Frame(Frame);
        Assert.True(button.wall != null);

        // OnTriggerStay alone is enough to fire: the wall is destroyed, gone plays and check
        // switches to the dark material.
        button.gameObject.SendMessage("OnTriggerStay", player);
        Host.Frame(Frame);
        Assert.True(button.wall == null);
        Assert.True(button.gone.isPlaying);
        Assert.Same(button.dark, button.check.GetComponent<Renderer>().material);

        // After the first firing, a fresh wall survives an exit and re-entry by the same collider,
        // and gone is not replayed.
        Host.Run(1.5f);
        button.wall = new GameObject("second wall");
        button.gameObject.SendMessage("OnTriggerExit", player);
        button.gameObject.SendMessage("OnTriggerEnter", player);
        Host.Frame(Frame);
        Assert.True(button.wall != null);
        Assert.False(button.gone.isPlaying);
    }

    [Fact]
    public void PropsMoveFadeSortAndTint()
    {
        updown mover = Make<updown>();
        mover.transform.position = new Vector3(3, 4, 0);
        pushGUIscr push = Make<pushGUIscr>();
        push.self = push.gameObject;
        SpriteRenderer pushSprite = push.gameObject.AddComponent<SpriteRenderer>();
        pushSprite.color = new Color(1, 1, 1, 0.5f);
        TrailRenderer trail = Make<TrailSortLayer>().gameObject.AddComponent<TrailRenderer>();
        SpriteRenderer red = Make<SpriteRenderer>("red");
        red.gameObject.AddComponent<redcolor>();

        // A zero-length frame runs the setup: the sprite goes from half to full alpha, the trail
        // moves to the "Player" sorting layer and the red sprite turns magenta.
        Host.Frame(0f);
        Assert.Equal(1f, pushSprite.color.a);
        Assert.Equal("Player", trail.sortingLayerName);
        Assert.Equal(Color.magenta, red.color);
        // Elapsed times: 0.15 s still has the push object; by 0.2 s it is destroyed.
        Host.Run(0.15f, 0.05f);
        Assert.True(push != null);
        Host.Run(0.05f, 0.05f);
        Assert.True(push == null);

        // Elapsed time is now 1.0 s and the mover has not moved. At 2.0 s it is at z 5 and at 4.0
        // s at z -5, with x and y kept at 3 and 4.
        Host.Run(0.8f, 0.05f);
        Assert.Equal(new Vector3(3, 4, 0), mover.transform.position);
        Host.Run(1f, 0.05f);
        Assert.Equal(new Vector3(3, 4, 5), mover.transform.position);
        Host.Run(2f, 0.05f);
        Assert.Equal(new Vector3(3, 4, -5), mover.transform.position);
    }
}
