/*
 * Menu button that opens scene lvl5: pointer hover or a trigger overlap grows it and sets
 * selected. A click, or the select button or Return while selected, plays the sound, starts the
 * camera's menubackoption clip and loads the scene after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class lvl5click : MonoBehaviour
{
    public bool go;
    public Camera cam;
    public AudioSource ding;
    private bool selected;
    /// <summary>
    /// Waits two seconds of scaled time, then loads lvl5 by its fixed name; the passed string is
    /// not read.
    /// </summary>
    IEnumerator LoadAfterDelay(string lvl5)
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("lvl5");
    }
    void Start()
    {
        go = false;
        selected = false;
    }
    void OnTriggerStay()
    {
        // Growing to 0.35 by 0.65 shows selection; exit events restore 0.3 by 0.6.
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
        StartCoroutine(LoadAfterDelay("lvl5"));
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
                StartCoroutine(LoadAfterDelay("lvl5"));
            }
        }
    }
}
