/*
 * Turns its object into a menu button for scene "tut2": hover or a trigger overlap enlarges it and
 * marks it selected, and a click, or a select or Return press while selected, plays the sound,
 * starts the camera animation and loads the scene after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class tut2click : MonoBehaviour
{
    public bool go;
    public Camera cam;

    public AudioSource ding;

    /// <summary>
    /// Set by OnMouseOver and OnTriggerStay, cleared by both exit handlers.
    /// </summary>
    private bool selected;

    IEnumerator LoadAfterDelay(string tut2)
    {
        yield return new WaitForSeconds(2);
        UnityEngine.SceneManagement.SceneManager.LoadScene("tut2");
    }

    void Start()
    {
        go = false;
        selected = false;
    }

    private void OnTriggerStay()
    {
        transform.localScale = new Vector3(0.35f, 0.65f, 1.0f);

        selected = true;
    }

    private void OnTriggerExit()
    {
        transform.localScale = new Vector3(0.3f, 0.6f, 1.0f);

        selected = false;
    }

    private void OnMouseOver()
    {
        transform.localScale = new Vector3(0.35f, 0.65f, 1.0f);

        selected = true;
    }

    private void OnMouseExit()
    {
        transform.localScale = new Vector3(0.3f, 0.6f, 1.0f);

        selected = false;
    }

    private void OnMouseDown()
    {
        ding.Play();

        go = true;
        cam.GetComponent<Animation>().Play("menubackoption");

        StartCoroutine(LoadAfterDelay("tut2"));
    }

    private void Update()
    {
        if (selected == true)
        {
            // Input.GetButtonDown("select") needs a "select" entry in the project's Input Manager;
            // Return is checked directly as a key.
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                ding.Play();

                go = true;
                cam.GetComponent<Animation>().Play("menubackoption");

                StartCoroutine(LoadAfterDelay("tut2"));
            }
        }
    }
}
