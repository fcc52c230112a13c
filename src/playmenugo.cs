/*
 * When an object named Player1 enters this trigger, waits two seconds, then loads the playmenu
 * scene; each entry starts its own wait.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class playmenugo : MonoBehaviour {
    IEnumerator LoadAfterDelay(string playmenu) {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("playmenu");
    }

    void OnTriggerEnter (Collider col) {
        if (col.gameObject.name == "Player1")
        {
            StartCoroutine(LoadAfterDelay("playmenu"));
        }
    }
}
