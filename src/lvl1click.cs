/*
 * Menu button that opens scene lvl1: a pointer hover or trigger overlap enlarges it and sets
 * selected, and leaving either shrinks it back. A click, or the select button or Return while
 * selected, plays the sound, starts the camera's menubackoption clip and loads the scene two
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class lvl1click : MonoBehaviour
{
    public bool go;
    public Camera cam;
    public AudioSource ding;
    private bool selected;
    /// <summary>
    /// Waits two seconds of scaled time so the camera clip can run, then loads lvl1; the argument
    /// is not read.
    /// </summary>
    IEnumerator LoadAfterDelay(string lvl1)
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("lvl1");
    }
    void Start()
    {
        go = false;
        selected = false;
    }
    void OnTriggerStay()
    {
        // Enlarged size is 0.35 by 0.65, against the resting 0.3 by 0.6 restored on exit.
        transform.localScale = new Vector3(0.35f, 0.65f, 1f);
        selected = true;
    }
    void OnTriggerExit()
    {
        transform.localScale = new Vector3(0.3f, 0.6f, 1f);
        selected = false;
    }
    void OnMouseOver()
    {
        transform.localScale = new Vector3(0.35f, 0.65f, 1f);
        selected = true;
    }
    void OnMouseExit()
    {
        transform.localScale = new Vector3(0.3f, 0.6f, 1f);
        selected = false;
    }
void OnMouseDown()
    {
        ding.Play();
        go = true;
        cam.GetComponent<Animation>().Play("menubackoption");
        StartCoroutine(LoadAfterDelay("lvl1"));
    }

    void Update()
    {
        if(selected == true)
        {
            if(Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                ding.Play();
                go = true;
                cam.GetComponent<Animation>().Play("menubackoption");
                StartCoroutine(LoadAfterDelay("lvl1"));
            }
        }
    }
}
