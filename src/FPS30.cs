/*
 * Frame-rate option button: a click, or the select button or Return while a trigger collider
 * overlaps it, sets GlobalCont.control.low and clears suphigh, high and mid, so only one flag is
 * on. The sprite follows Application.targetFrameRate, not the flags, and is red only at 30.
 */
using UnityEngine;

public class FPS30 : MonoBehaviour {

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
        GlobalCont.control.suphigh = false;
        GlobalCont.control.high = false;
        GlobalCont.control.mid = false;
        GlobalCont.control.low = true;
    }



    void Update()
    {


        if (Application.targetFrameRate == 30)
        {
            spr.color = Color.red;
        }
        else
        {
            spr.color = Color.black;
        }


        if (selected == true)
        {
            // Same writes as OnMouseDown; both paths must set all four flags to keep exactly one
            // true.
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                cl.Play();
                GlobalCont.control.suphigh = false;
                GlobalCont.control.high = false;
                GlobalCont.control.mid = false;
                GlobalCont.control.low = true;
            }
        }

    }
}
