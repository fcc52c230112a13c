/*
 * Toggles between windowed 1280x720 and fullscreen at the display's current resolution, keeping
 * the mode in the static flag fullscreenscr.full, which also drives its color: red when
 * fullscreen, black when windowed. Activation comes from a click or, while a trigger collider
 * overlaps it, from the select button or Return.
 */
using UnityEngine;

public class FScreenButt : MonoBehaviour {

    public AudioSource cl;

    SpriteRenderer spr;
    bool selected;


    // Use this for initialization
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        selected = false;

    }

    void OnTriggerStay()
    {
        selected = true;
    }

    void OnTriggerExit()
    {
        selected = false;
    }



    void OnMouseDown()
    {
        cl.Play();
        // full is a bool, so exactly one branch runs; the flag is flipped right after
        // SetResolution so the next press goes the other way.
        if(fullscreenscr.full == true)
        {

            Screen.SetResolution(1280, 720, false);
            fullscreenscr.full = false;

        }
        else if (fullscreenscr.full == false)
        {
            // Screen.currentResolution is the display's desktop mode, so fullscreen takes the
            // monitor's size rather than a fixed one.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
            fullscreenscr.full = true;
        }
    }



    void Update()
    {


        if (fullscreenscr.full == true)
        {
            spr.color = Color.red;
        }
        else
        {
            spr.color = Color.black;
        }


        if (selected == true)
        {
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                cl.Play();
                // Same toggle as OnMouseDown; both paths must flip fullscreenscr.full together
                // with the resolution to keep the color in step.
                if (fullscreenscr.full == true)
                {

                    Screen.SetResolution(1280, 720, false);
                    fullscreenscr.full = false;

                }
                else if (fullscreenscr.full == false)
                {
                    Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
                    fullscreenscr.full = true;
                }
            }
        }

    }
}
