/*
 * Polls the opButtBack component on startbutton; once its go flag is true it plays the
 * menubackoption animation on self and starts a coroutine that loads the mainmenu scene after two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuback : MonoBehaviour {

    public GameObject startbutton;
    public GameObject self;

    IEnumerator LoadAfterDelay(string mainmenu)
    {
        // Waiting two seconds lets the menubackoption animation play out before the scene switch.
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("mainmenu");
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        opButtBack script = startbutton.GetComponent<opButtBack>();
        if(script.go == true)
        {
            self.GetComponent<Animation>().Play("menubackoption");
            StartCoroutine(LoadAfterDelay("mainmenu"));
        }

    }
}
