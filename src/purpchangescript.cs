/*
 * Plays a colour-change sound when the Player1-tagged object enters this trigger, unless that
 * player's light already shows col1.
 */
using UnityEngine;

public class purpchangescript : MonoBehaviour {
    public AudioSource colchange;
    bool cansnd = true;
    void Update()
    {
        // Looked up every frame, so a Player1-tagged object with a colorchange component must
        // exist.
        colorchange lc = GameObject.FindGameObjectWithTag("Player1").GetComponent<colorchange>();

        if (lc.lt.color == lc.col1)
        {
            cansnd = false;
        } else
        {
            cansnd = true;
        }
    }
    void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Player1" && cansnd)
        {
            colchange.Play();
        }
    }
    
}
