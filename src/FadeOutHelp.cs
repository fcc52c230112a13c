/*
 * Each frame checks the HelpMenuScript on startbutton; once its go flag is true, it plays the
 * "optionmove1" animation on self and starts a two-second delayed load of the training level
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeOutHelp : MonoBehaviour
{
    public GameObject startbutton;
    public GameObject self;
    IEnumerator LoadAfterDelay(string traininglvl)
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("traininglvl");
    }

    void Start()
    {
        
    }

    void Update()
    {
        HelpMenuScript buttonscript = startbutton.GetComponent<HelpMenuScript>();
        if(buttonscript.go==true)
        {
            self.GetComponent<Animation>().Play("optionmove1");
            StartCoroutine(LoadAfterDelay("traininglvl"));
        }
    }
}
