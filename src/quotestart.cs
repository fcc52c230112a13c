/*
 * Timed quote screen: after five seconds a black overlay starts fading in, and at eight seconds
 * the main menu scene loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class quotestart : MonoBehaviour {

    IEnumerator LoadAfterDelay(string mainmenu) {
    yield return new WaitForSeconds(8f);
    SceneManager.LoadScene("mainmenu");
    }

    public Color color;
    public Texture fadeTexture;
    public float fadeSpeed = 0.2f;
    public bool fade;
    private float alpha;
    /// <summary>
    /// Negative, so the subtraction below makes alpha rise from 0 toward 1.
    /// </summary>
    private float fadeDir = -1f;

    IEnumerator Fade()
    {
        yield return new WaitForSeconds(5f);
        fade = true;
    }

    void Start()
    {
        fade = false;
        StartCoroutine(LoadAfterDelay("mainmenu"));
        StartCoroutine(Fade());
}

    void OnGUI()
    {
        if (fade)
        {
            // Each OnGUI call adds fadeSpeed times the frame time, and Clamp01 keeps alpha at 1 or
            // below.
            alpha -= fadeDir * fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);
            GUI.color = new Color(0f, 0f, 0f, alpha);
            GUI.depth = -1000;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
        }
    }
}
