using UnityEngine;
public class redcolor : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Runs once at start and needs a SpriteRenderer on this object.
        GetComponent<SpriteRenderer>().color = Color.magenta;
	}
	
	// Update is called once per frame
	void Update () {

	
	}
}
