/*
 * Menu item selected either by mouse hover or by a selector object standing at mypos; while
 * selected it scales to 1.7, otherwise 1.5. A click, or the select button or Return while
 * selected, plays a sound, sets go and shrinks it to 1.2, unless ExitGame.isPause is set;
 * optionmove polls go.
 */
using UnityEngine;

public class optionsscript : MonoBehaviour {

    public AudioSource ding;

    public bool go;
    public GameObject selector;

    public bool selected;

    public Vector3 mypos = new Vector3(0, 0, 0);
    // Use this for initialization
    void Start ()
    {
        go = false;
        selected = false;
    }

    void OnMouseOver()
    {
        // Hover changes selection only before activation; once go is set, selected is left alone.
        if (!go)
        {
            selected = true;
        }
    }

    void OnMouseExit()
    {
        if (!go)
        {
            selected = false;

        }
    }

    void OnMouseDown()
    {
        if (!ExitGame.isPause)
        {
            ding.Play();
            go = true;
            transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
    }





    // Update is called once per frame
    void Update () {
		
        if (selected == true)
        {
            transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
        }
        if (selected == false)
        {
            transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

        if(selected == true)
        {
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                if (!ExitGame.isPause)
                {
                    ding.Play();
                    go = true;
                    transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                }
            }
        }

        // Runs last, so until go is set the selector position decides selected each frame and
        // replaces what hover set; after go, selected is frozen.
        if(go == false)
        {
            if (selector.transform.position == mypos)
            {
                selected = true;
            }
            else
            {
                selected = false;
            }
        }
    }



}
