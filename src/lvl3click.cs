/*
 * Menu button that opens scene lvl3: it grows and sets selected while the pointer is over it or a
 * trigger overlaps it. A click, or the select button or Return while selected, plays the sound,
 * starts the camera's menubackoption clip and loads lvl3 two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class lvl3click : MonoBehaviour
{
    public bool go;
    public Camera cam;
    public AudioSource ding;
    private bool selected;
    /// <summary>
    /// Delays the load by two seconds of scaled time, long enough for the camera clip; the argument
    /// is not read.
    /// </summary>
    IEnumerator LoadAfterDelay(string lvl3)
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("lvl3");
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
        // Either exit event clears selected, so input in Update stops firing the load.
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
        StartCoroutine(LoadAfterDelay("lvl3"));
    }

    void Update()
    {
        if (selected == true)
        {
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                ding.Play();
                go = true;
                cam.GetComponent<Animation>().Play("menubackoption");
                StartCoroutine(LoadAfterDelay("lvl3"));
            }
        }
    }
}
