/*
 * When the object named Player1 enters, stays in or leaves this trigger, the first such event
 * destroys wall, plays gone and swaps the material on check to dark. All three handlers share the
 * same body and the ready guard.
 */
using UnityEngine;

public class MG1 : MonoBehaviour {
    public GameObject Player1;
    /// <summary>
    /// Cleared on first use so the effect happens once; setting it true again from outside would
    /// let the next trigger event run it again.
    /// </summary>
    public bool ready = true;
    public GameObject wall;
    public GameObject check;
    public Material dark;
    public AudioSource gone;

    void OnTriggerStay (Collider col){
        if (col.gameObject.name == "Player1") {
            if(ready){
                Destroy(wall);
				gone.Play();
                check.GetComponent<Renderer>().material = dark;
                ready = false;
            }
        }
    }
    void OnTriggerEnter (Collider col){
        if (col.gameObject.name == "Player1") {
            if(ready){
                Destroy(wall);
				gone.Play();
                check.GetComponent<Renderer>().material = dark;
                ready = false;
            }
        }
    }
    void OnTriggerExit (Collider col){
        if (col.gameObject.name == "Player1") {
            if(ready){
                Destroy(wall);
				gone.Play();
                check.GetComponent<Renderer>().material = dark;
                ready = false;
            }
        }
    }
}
