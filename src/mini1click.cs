/*
 * Makes its object a menu button for scene "mini1". Hover or a trigger overlap scales it from 0.4
 * to 0.45 on both axes and marks it selected; a click, or the select button or Return while
 * selected, plays the sound and camera animation and loads the scene two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class mini1click : MonoBehaviour
{
    public bool go;
    public Camera cam;

    public AudioSource ding;

    /// <summary>
    /// Cleared by either exit handler, so input in Update only counts while the pointer or a
    /// trigger is on the button.
    /// </summary>
    private bool selected;

    IEnumerator LoadAfterDelay(string mini1)
    {
        yield return new WaitForSeconds(2);
        UnityEngine.SceneManagement.SceneManager.LoadScene("mini1");
    }

    void Start()
    {
        go = false;
        selected = false;
    }

    private void OnTriggerStay()
    {
        // Equal x and y keep the button square while it is enlarged.
        transform.localScale = new Vector3(0.45f, 0.45f, 1.0f);

        selected = true;
    }

    private void OnTriggerExit()
    {
        transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);

        selected = false;
    }

    private void OnMouseOver()
    {
        transform.localScale = new Vector3(0.45f, 0.45f, 1.0f);

        selected = true;
    }

    private void OnMouseExit()
    {
        transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);

        selected = false;
    }

    private void OnMouseDown()
    {
        ding.Play();

        go = true;
        cam.GetComponent<Animation>().Play("menubackoption");

        StartCoroutine(LoadAfterDelay("mini1"));
    }

    private void Update()
    {
        if (selected == true)
        {
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                ding.Play();

                go = true;
                cam.GetComponent<Animation>().Play("menubackoption");

                StartCoroutine(LoadAfterDelay("mini1"));
            }
        }
    }
}
