/*
 * Menu button for scene lvl40. While the mouse hovers or a collider stays in its trigger it is
 * enlarged and selected, and when they leave it returns to normal size. A click, or select or
 * Return while selected, plays the ding, runs the camera's menubackoption animation and loads
 * lvl40 two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class lvl40click : MonoBehaviour
{
    public bool go;
    public Camera cam;
    public AudioSource ding;
    /// <summary>
    /// The two-second delay lets the ding and camera animation finish before the scene is replaced.
    /// </summary>
    IEnumerator LoadAfterDelay(string lvl40)
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("lvl40");
    }

    private bool selected;

    // Use this for initialization
    void Start()
    {
        go = false;
        selected = false;
    }

    /// <summary>
    /// Called each physics step during overlap, so selected stays true until OnTriggerExit clears
    /// it.
    /// </summary>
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
        StartCoroutine(LoadAfterDelay("lvl40"));
    }


    // Update is called once per frame
    void Update()
    {
        if (selected)
        {
            // Same action as a click, reached by select or Return only while highlighted.
            if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
            {
                ding.Play();
                go = true;
                cam.GetComponent<Animation>().Play("menubackoption");
                StartCoroutine(LoadAfterDelay("lvl40"));
            }
        }
    }
}
