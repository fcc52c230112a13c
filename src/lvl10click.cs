/*
 * Makes its object a menu button for scene "lvl10". Mouse hover or a trigger overlap enlarges it
 * and sets selected; a click, or the select button or Return while selected, plays the sound,
 * starts the camera's "menubackoption" animation and loads the scene after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl10click : MonoBehaviour
{
    public bool go;
    public Camera cam;

    public AudioSource ding;

    /// <summary>
    /// True only between a hover or trigger event and the matching exit; Update ignores input while
    /// it is false.
    /// </summary>
    private bool selected;

    IEnumerator LoadAfterDelay(string lvl10)
    {
        yield return new WaitForSeconds(2);
        UnityEngine.SceneManagement.SceneManager.LoadScene("lvl10");
    }

    void Start()
    {
        go = false;
        selected = false;
    }

    private void OnTriggerStay()
    {
        // Scale 0.3 by 0.6 grows to 0.35 by 0.65 while highlighted; the exit handlers restore the
        // smaller size.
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

        StartCoroutine(LoadAfterDelay("lvl10"));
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

                StartCoroutine(LoadAfterDelay("lvl10"));
            }
        }
    }
}
