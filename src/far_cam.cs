/*
 * Option button that sets GlobalCont.control.camerastart to false on a click, or on the select
 * button or Return while a trigger collider overlaps it; it is red while the flag is false and
 * black otherwise. camzoom reads the flag in its Start to begin zoomed out.
 */
using UnityEngine;

public class far_cam : MonoBehaviour {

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
        GlobalCont.control.camerastart = false;
    }



    void Update()
    {


        if (GlobalCont.control.camerastart == false)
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
                GlobalCont.control.camerastart = false;
            }
        }

    }
}
