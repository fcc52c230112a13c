/*
 * Drives a menu entry that stays locked until GlobalCont.control.Mini1Unlock is true. Once
 * unlocked, a click, or the select button or Return while selected, clears
 * MenuPickCounter.showGlitch, plays the sound, recolors the light and sprite, and moves gO to (2,
 * 15, -28) and self to (-50, 15, -28).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class minimenuclick : MonoBehaviour
{
    public Light lt;

    public AudioSource ding;

    public GameObject gO;
    public GameObject self;

    public Color col1;
    public Color col2;
    public Color col3;

    SpriteRenderer sp;

    /// <summary>
    /// Starts false and only LateUpdate sets it; nothing in this class clears it again.
    /// </summary>
    private bool unlocked;

    private bool selected;

    void Start()
    {
        // Resets the time scale to 1 so scaled timers and animations run at normal speed from the
        // moment this object starts.
        Time.timeScale = 1;

        sp = GetComponent<SpriteRenderer>();
        sp.color = col1;

        selected = false;
    }

    private void OnTriggerStay()
    {
        sp.color = col2;

        selected = true;
    }

    private void OnTriggerExit()
    {
        sp.color = col1;

        selected = false;
    }

    private void OnMouseDown()
    {
        if (unlocked == true)
        {
            MenuPickCounter.showGlitch = false;

            ding.Play();

            sp.color = Color.green;
            lt.color = col3;
            gO.transform.position = new Vector3(2, 15, -28);
            self.transform.position = new Vector3(-50, 15, -28);

            selected = false;
        }
    }

    private void OnMouseOver()
    {
        if (unlocked == true)
        {
            sp.color = col2;
        }
    }

    private void OnMouseExit()
    {
        sp.color = col1;
    }

    private void Update()
    {
        if (unlocked == true)
        {
            if (selected == true)
            {
                if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
                {
                    MenuPickCounter.showGlitch = false;

                    ding.Play();

                    lt.color = col3;
                    sp.color = col2;
                    gO.transform.position = new Vector3(2, 15, -28);
                    self.transform.position = new Vector3(-50, 15, -28);
                }
            }
        }
    }

    private void LateUpdate()
    {
        // LateUpdate runs after Update, so an unlock seen here takes effect in the next frame's
        // Update.
        if (GlobalCont.control.Mini1Unlock == true)
        {
            unlocked = true;
        }
    }
}
