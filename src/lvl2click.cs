/*
 * Menu button that opens scene lvl2, grown and marked selected while hovered by the pointer or
 * overlapped by a trigger. A click, or the select button or Return while selected, plays the
 * sound, runs the camera's menubackoption clip and loads the scene after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class lvl2click : MonoBehaviour
{
    public bool go;
    public Camera cam;
    public AudioSource ding;
    private bool selected;
    /// <summary>
    /// Loads lvl2 after two seconds of scaled game time; the scene name is fixed here, not taken
    /// from the argument.
    /// </summary>
    IEnumerator LoadAfterDelay(string lvl2)
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("lvl2");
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
        StartCoroutine(LoadAfterDelay("lvl2"));
    }

    /// <summary>
    /// Keyboard and controller selection only works while a hover or trigger has set selected.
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
                StartCoroutine(LoadAfterDelay("lvl2"));
            }
        }
    }
}
