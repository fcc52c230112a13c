/*
 * Menu button that opens scene lvl4. Hovering with the pointer or overlapping a trigger enlarges
 * it and sets selected, and leaving shrinks it back. A click, or the select button or Return while
 * selected, plays the sound, runs the camera's menubackoption clip and loads the scene after two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class lvl4click : MonoBehaviour
{
    public bool go;
    public Camera cam;
    public AudioSource ding;
    private bool selected;
    /// <summary>
    /// Two seconds of scaled time pass before lvl4 loads; the argument is not read.
    /// </summary>
    IEnumerator LoadAfterDelay(string lvl4)
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("lvl4");
    }
    void Start()
    {
        go = false;
        selected = false;
    }
    void OnTriggerStay()
    {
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
        StartCoroutine(LoadAfterDelay("lvl4"));
    }

    /// <summary>
    /// Repeats the click sequence for the select button or Return while the button is selected.
    /// </summary>
    void Update()
    {
        if (selected == true)
        {
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                ding.Play();
                go = true;
                cam.GetComponent<Animation>().Play("menubackoption");
                StartCoroutine(LoadAfterDelay("lvl4"));
            }
        }
    }
}
