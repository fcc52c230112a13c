/*
 * At Start, shows the blue, green or purple sprite per the GlobalCont.control flags, in that
 * priority; none set leaves the sprite unchanged.
 */
using UnityEngine;

public class Mini1medal : MonoBehaviour {
	private SpriteRenderer spr;
	public Sprite bl;
	public Sprite gr;
	public Sprite purp;

	void Awake () {
		spr = GetComponent<SpriteRenderer> ();
	}

	// Use this for initialization
	void Start () {
		if (GlobalCont.control.mini1blue) {
			spr.sprite = bl;
		} else if (GlobalCont.control.mini1green) {
			spr.sprite = gr;
		} else if (GlobalCont.control.mini1purple) {
			spr.sprite = purp;
		}
	}
}
