/*
 * Menu button for scene "mini6". Mouse hover or a trigger overlap enlarges it to 0.45 and marks it
 * selected, exits shrink it back to 0.4, and a click, or a select or Return press while selected,
 * plays the sound, runs the camera animation and loads the scene after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class mini6click : MonoBehaviour
{
    public bool go;
    public Camera cam;

    public AudioSource ding;

    /// <summary>
    /// Input in Update is ignored unless a hover or trigger has set this and no exit has cleared it
    /// since.
    /// </summary>
    private bool selected;

    IEnumerator LoadAfterDelay(string mini6)
    {
        yield return new WaitForSeconds(2);
        UnityEngine.SceneManagement.SceneManager.LoadScene("mini6");
    }

    void Start()
    {
        go = false;
        selected = false;
    }

    private void OnTriggerStay()
    {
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
        // Sound, flag and animation start in the same frame; only the scene load waits.
        ding.Play();

        go = true;
        cam.GetComponent<Animation>().Play("menubackoption");

        StartCoroutine(LoadAfterDelay("mini6"));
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

                StartCoroutine(LoadAfterDelay("mini6"));
            }
        }
    }
}
