/*
 * World-select button locked until LateUpdate sees GlobalCont.control.Lvl4Unlock. Once unlocked it
 * spins about z and, on a click or on select/Return while a trigger collider overlaps it, plays a
 * sound, tints the light col3, clears MenuPickCounter.showGlitch and moves gO to (2, 15, -28) and
 * self to (-50, 15, -28).
 */
using UnityEngine;

public class WorldFourPress : MonoBehaviour {

    public Light lt;
    public AudioSource ding;
    public GameObject gO;
    public GameObject self;

    public Color col1;
    public Color col2;
    public Color col3;

    SpriteRenderer sp;

    bool unlocked;
    bool selected;

    /// <summary>
    /// Spin speed in degrees per second about z; at 30 the button turns once every 12 seconds.
    /// </summary>
    public float rot = 30f;


    void Start()
    {
        Time.timeScale = 1;
        sp = GetComponent<SpriteRenderer>();
        sp.color = col1;
        unlocked = false;
        selected = false;
    }

    void OnTriggerStay()
    {
        // Trigger overlap highlights with col2 even while locked; only the actions in Update and
        // OnMouseDown check unlocked.
        sp.color = col2;
        selected = true;
    }

    void OnTriggerExit()
    {
        sp.color = col1;
        selected = false;
    }

    void OnMouseDown()
    {
        if (unlocked == true)
        {
            ding.Play();
            sp.color = Color.green;
            lt.color = col3;
            gO.transform.position = new Vector3(2, 15, -28);
            self.transform.position = new Vector3(-50, 15, -28);
            selected = false;

            MenuPickCounter.showGlitch = false;

        }
    }

    void OnMouseOver()
    {
        if (unlocked == true)
        {
            sp.color = col2;
        }
    }

    void OnMouseExit()
    {
        sp.color = col1;
    }



    void Update()
    {
        if (unlocked)
        {
            transform.Rotate(new Vector3(0, 0, rot) * Time.deltaTime);

            if (selected == true)
            {
                if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
                {
                    ding.Play();
                    lt.color = col3;
                    sp.color = col2;
                    MenuPickCounter.showGlitch = false;
                    gO.transform.position = new Vector3(2, 15, -28);
                    self.transform.position = new Vector3(-50, 15, -28);
                }
            }
        }
    }


    void LateUpdate()
    {


        // Nothing sets unlocked back to false, so once the flag is seen the button stays unlocked;
        // since LateUpdate runs after Update, the unlock takes effect in the next frame's Update.
        if (GlobalCont.control.Lvl4Unlock)
        {
            unlocked = true;
        }


    }


}
