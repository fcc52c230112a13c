/*
 * At Start, shows the blue, green or purple sprite according to this medal's GlobalCont.control
 * flags, checked in that order; with none set, the sprite stays unchanged.
 */
using UnityEngine;

public class Mini3medal : MonoBehaviour {
    private SpriteRenderer spr;
    public Sprite bl;
    public Sprite gr;
    public Sprite purp;

    void Awake () {
        spr = GetComponent<SpriteRenderer> ();
    }

	// Use this for initialization
	void Start () {
        if (GlobalCont.control.mini3blue) {
            spr.sprite = bl;
        } else if (GlobalCont.control.mini3green) {
            spr.sprite = gr;
        } else if (GlobalCont.control.mini3purple) {
            spr.sprite = purp;
        }
    }
}
