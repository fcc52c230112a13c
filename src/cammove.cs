/*
 * Watches the startgame component on startbutton; once its go flag is true it plays the menuend
 * animation on self and starts a coroutine that loads the playmenu scene two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cammove : MonoBehaviour {

    public GameObject startbutton;
    public GameObject self;

    IEnumerator LoadAfterDelay(string playmenu)
    {
        // The two-second wait gives the menuend animation time to play before the scene is
        // replaced.
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("playmenu");
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        startgame script = startbutton.GetComponent<startgame>();
        if(script.go == true)
        {
            self.GetComponent<Animation>().Play("menuend");
            StartCoroutine(LoadAfterDelay("playmenu"));
        }

    }
}
