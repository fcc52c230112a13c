/*
 * Back button for the options screen: on a click, or on select/Return while a trigger collider
 * overlaps it, it clears MenuPickCounter.showGlitch, plays a sound, calls GlobalCont.control.Save
 * and sets the public go flag that menuback polls to animate and load the main menu.
 */
using UnityEngine;

public class opButtBack : MonoBehaviour {

    public AudioSource ding;

    public bool go;

    SpriteRenderer sp;
    bool selected;

    // Use this for initialization
    void Start ()
    {
        // go must start false so menuback does not begin the scene change as soon as it loads.
        go = false;
        sp = GetComponent<SpriteRenderer>();
        sp.color = Color.white;
        selected = false;
    }

    void OnTriggerStay()
    {
        sp.color = Color.green;
        selected = true;
    }

    void OnTriggerExit()
    {
        sp.color = Color.white;
        selected = false;
    }

    void OnMouseOver()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            sp.color = Color.green;
        }
    }

    void OnMouseExit()
    {
        sp.color = Color.white;
    }

    void OnMouseDown()
    {
        MenuPickCounter.showGlitch = false;
        sp.color = Color.white;
        ding.Play();
        // Save runs before go is raised, so saving happens before menuback starts its two-second
        // scene change.
        GlobalCont.control.Save();
        go = true;
    }



    void Update()
    {

        if (selected == true)
        {
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                MenuPickCounter.showGlitch = false;
                ding.Play();
                GlobalCont.control.Save();
                go = true;
            }
        }
    }
}
