/*
 * When an object named Player1 enters the trigger, a coroutine waits two seconds and then loads
 * the mainmenu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainmenuGo : MonoBehaviour
{
	IEnumerator LoadAfterDelay(string mainmenu)
	{
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("mainmenu");

	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Player1")
		{
			StartCoroutine (LoadAfterDelay ("mainmenu"));
		}
	}

}
