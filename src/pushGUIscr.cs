/*
 * Starts a fade coroutine on this object's sprite when it spawns and destroys the self object 0.2
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class pushGUIscr : MonoBehaviour {
    public GameObject self;
    SpriteRenderer spr;

    IEnumerator Fade() {
        for (float f = 1f; f >= 0; f -= 2f)
        {
            Color c = GetComponent<SpriteRenderer>().color;
            c.a = f;
            GetComponent<SpriteRenderer>().color = c;
            yield return null;
        }
    }
    void Start()
    {
        StartCoroutine(Fade());
        Destroy(self, .2f);
    }
}
