/*
 * First world-select button, always available: it spins about z every frame and, on a click or on
 * select/Return while a trigger collider overlaps it, plays a sound, tints the light col3, clears
 * MenuPickCounter.showGlitch and moves gO to (2, 15, -28) and self to (-50, 15, -28).
 */
using UnityEngine;

public class WorldOnePress : MonoBehaviour {

    public Light lt;
    public AudioSource ding;
    public GameObject gO;
    public GameObject self;

    public Color col1;
    public Color col2;
    public Color col3;

    SpriteRenderer sp;

    bool selected;

    /// <summary>
    /// Degrees per second about z, scaled by Time.deltaTime; 30 gives one full turn every 12
    /// seconds.
    /// </summary>
    public float rot = 30f;


    void Start()
    {
        // Resetting timeScale to 1 keeps Time.deltaTime nonzero, so the rotation in Update
        // advances.
        Time.timeScale = 1;
        sp = GetComponent<SpriteRenderer>();
        sp.color = col1;
        selected = false;
    }

    void OnTriggerStay()
    {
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
        ding.Play();
        sp.color = Color.green;
        lt.color = col3;
        gO.transform.position = new Vector3(2, 15, -28);
        self.transform.position = new Vector3(-50, 15, -28);
        selected = false;
        MenuPickCounter.showGlitch = false;

    }

    void OnMouseOver()
    {
        // Mouse hover highlighting is left out on Android; trigger overlap still applies col2
        // there.
        if (Application.platform != RuntimePlatform.Android)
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
