/*
 * Runs a splash sequence: both timers start together in Start, fading begins at four seconds, and
 * the mainmenu scene loads at seven seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class logostart : MonoBehaviour
{
    public Color color;
    public Texture fadeTexture;
    public bool fade;
    public float fadeSpeed = 0.2f;
    private float fadeDir = -1;
    private float alpha;

    IEnumerator LoadAfterDelay(string mainmenu)
    {
        yield return new WaitForSeconds(7f);
        SceneManager.LoadScene("mainmenu");
    }

    IEnumerator Fade()
    {
        yield return new WaitForSeconds(4f);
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
            // Because fadeDir is -1, alpha rises by fadeSpeed times deltaTime per call, and
            // Clamp01 holds it between 0 and 1.
            alpha -= fadeDir * fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);
            // Only alpha is set and r, g and b stay 0, so the texture is tinted black as it
            // becomes opaque.
            GUI.color = new Color { a = alpha };
            GUI.depth = -1000;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
        }
    }
}
