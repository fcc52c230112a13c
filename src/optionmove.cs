/*
 * Polls the optionsscript component on startbutton; once its go flag is true it plays the
 * optionmove1 animation on self and starts a coroutine that loads the optionmenu scene two seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class optionmove : MonoBehaviour {

    public GameObject startbutton;
    public GameObject self;

    IEnumerator LoadAfterDelay(string optionmenu)
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("optionmenu");
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        optionsscript script = startbutton.GetComponent<optionsscript>();
        if(script.go == true)
        {
            self.GetComponent<Animation>().Play("optionmove1");
            StartCoroutine(LoadAfterDelay("optionmenu"));
        }

    }
}
