/*
 * Button that stores 0.3 in the shared GlobalCont.control.BrCont on a click, or on the select
 * button or Return while a trigger collider overlaps it. The sprite turns red while BrCont equals
 * 0.3 and black otherwise.
 */
using UnityEngine;

public class Br3 : MonoBehaviour {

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
        GlobalCont.control.BrCont = 0.3f;
    }



    void Update()
    {


        // Matches only when BrCont was set from the same 0.3f literal, as both writes below do.
        if (GlobalCont.control.BrCont == 0.3f)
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
                GlobalCont.control.BrCont = 0.3f;
            }
        }

    }
}
