/*
 * Frame-rate option button: a click, or the select button or Return while a trigger collider
 * overlaps it, sets GlobalCont.control.mid and clears suphigh, high and low, so one flag stays on.
 * Its color comes from Application.targetFrameRate rather than the flags, red only while it is 60.
 */
using UnityEngine;

public class FPS60 : MonoBehaviour {

    public AudioSource cl;

    SpriteRenderer spr;
    bool selected;


    // Use this for initialization
    void Start ()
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
        GlobalCont.control.mid = true;
        GlobalCont.control.low = false;
    }



    void Update()
    {


        if (Application.targetFrameRate == 60)
        {
            spr.color = Color.red;
        }
        else
        {
            spr.color = Color.black;
        }


        if (selected == true)
        {
            // Repeats the OnMouseDown writes so both input paths leave the same single flag set.
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                cl.Play();
                GlobalCont.control.suphigh = false;
                GlobalCont.control.high = false;
                GlobalCont.control.mid = true;
                GlobalCont.control.low = false;
            }
        }

    }
}
