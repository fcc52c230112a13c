/*
 * Back button in the world picker: on a click, or on the select button or Return while a trigger
 * collider overlaps it, it plays a sound, resets the light to white, sets
 * MenuPickCounter.showGlitch to true and moves gO to (2, 15, -28) and self to (-70, 15, -28). The
 * sprite shows green while hovered or overlapped and white otherwise.
 */
using UnityEngine;

public class WorldBackButton : MonoBehaviour {

    public Light lt;
    public AudioSource ding;
    public GameObject gO;
    public GameObject self;


    SpriteRenderer sp;
    bool selected;


    void Start()
    {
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
        // Hover highlight is skipped on Android; the trigger path in OnTriggerStay still turns the
        // sprite green there.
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
        ding.Play();
        lt.color = Color.white;
        sp.color = Color.white;
        MenuPickCounter.showGlitch = true;
        gO.transform.position = new Vector3(2, 15, -28);
        self.transform.position = new Vector3(-70, 15, -28);
    }


    void Update()
    {
        if (selected == true)
        {
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                ding.Play();
                lt.color = Color.white;
                sp.color = Color.white;
                MenuPickCounter.showGlitch = true;
                gO.transform.position = new Vector3(2, 15, -28);
                self.transform.position = new Vector3(-70, 15, -28);
            }
        }
    }



}
