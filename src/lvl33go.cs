using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// End trigger and end screen for this level. It records into the lvl32 fields of
/// GlobalCont.control, and its next-level choice loads the scene named "lvl33".
/// </summary>
public class lvl33go : MonoBehaviour {

	//======================================
	//
	//	AUDIO OBJECTS
	//
	//======================================

	public AudioSource ending;


	//======================================
	//
	//	TEXTURE OBJECTS
	//
	//======================================
	
	public Texture tex, tex2, tex3;
	public Texture unpause, menusymbol, restartsymbol;
	public Texture selectTex;


	//======================================
	//
	//	FONT OBJECTS
	//
	//======================================

	public Font f;


	//======================================
	//
	//	BOOLEAN OBJECTS
	//
	//======================================

	bool lvlend, show, menu, resume, restart, neutral, CanGo;


	//======================================
	//
	//	FUNCTIONS
	//
	//======================================

	// Coroutine to wait before showing the end screen
	IEnumerator ShowScore() {
		// lvlend stays false for these two seconds, so no menu input is read and no medal is given
		// yet.
		yield return new WaitForSeconds(2);
		ending.Play();
		lvlend = true;
	}

	// Before the first frame update
	void Start () {
		show = false;
		resume = false;
		menu = false;
		restart = false;
		neutral = true;
		CanGo = true;

		lvlend = false;
	}
	
	// When the player hits the end the end screen will be shown by:
	// 1. Marking the level as finished
	// 2. Starting the coroutine that enables the lvlend bool
	void OnTriggerEnter(Collider col) {
		// Only objects tagged "Player1" count. Each entry starts a new coroutine, so the ending
		// sound plays once per entry.
		if (col.gameObject.tag == "Player1") {
			GlobalCont.control.lvl32finish = true;
			StartCoroutine(ShowScore());
		}
	}



	// GUI objects to display in different conditions
	void OnGUI() {
		// Code to scale almost all GUI textures on every screen resolution
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, 
			new Vector3 (Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1f));

		// Font of GUI objects
		GUI.depth = -2000;
		GUI.skin.font = f;

		// Sequence of code to display this image when pause is enabled
		if (MenuGoTo.Pause) {
			GUI.DrawTexture(new Rect(675, 150, 100, 100), tex);
			GUI.Label(new Rect(825, 175, 300, 100), "03:15:00");

			GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2);
			GUI.Label(new Rect(825, 375, 300, 100), "03:55:00");

			GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3);
			GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

			GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl32time);


			if(GlobalCont.control.lvl32purple) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3);
			}
			if(GlobalCont.control.lvl32green) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2);
			}
			if(GlobalCont.control.lvl32blue) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex);
			}

		}
		
		// Sequence of code to display this image when the player hits the end platform
		if (lvlend == true) {

			// Box for displaying score
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), " ");
			// Drawing the same box three times stacks the skin's background, so a translucent box
			// appears darker.
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(1150, 200, 400, 500), " ");
			GUI.Box(new Rect(1150, 200, 400, 500), " ");
			GUI.Box(new Rect(1150, 200, 400, 500), " ");


			GUI.DrawTexture(new Rect(675, 150, 100, 100), tex);
			GUI.Label(new Rect(825, 175, 300, 100), "03:15:00");

			GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2);
			GUI.Label(new Rect(825, 375, 300, 100), "03:55:00");

			GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3);
			GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");


			// Label for total time 
			GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl32time);

			GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex);

			// This blue tint applies to the icons and buttons until GUI.color is reset. The medal
			// comes after the reset and stays untinted.
			GUI.color = new Color(0, 0.6f, 1, 1.0f);

			GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause);
			GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol);
			GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol);


			// If the player presses on these buttons 
			//	* Next level loads
			//	* Return to menu
			//	* Level restarts
			if (GUI.Button(new Rect(165, 150, 350, 150), "")) {
				SceneManager.LoadSceneAsync ("lvl33");
			}

			if (GUI.Button(new Rect(165, 350, 350, 150), "")) {
				SceneManager.LoadSceneAsync ("playmenu");
			}

			if (GUI.Button(new Rect(165, 550, 350, 150), "")) {
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
			GUI.color = Color.white;

			// All medals use one rect and draw purple, then green, then blue. When more than one
			// flag is set, the last one drawn is what shows.
			if(GlobalCont.control.lvl32purple) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3);
			}
			if(GlobalCont.control.lvl32green) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2);
			}
			if(GlobalCont.control.lvl32blue) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex);
			}

			if (show) {
				if (resume) {
					GUI.DrawTexture(new Rect(165, 145, 350, 165), selectTex);
				} else if (menu) {
					GUI.DrawTexture(new Rect(165, 345, 350, 165), selectTex);
				} else if (restart) {
					GUI.DrawTexture(new Rect(165, 545, 350, 165), selectTex);
				}
			}

		}
	}



	// Update is called once per frame
	void Update () {

		// "LeftJoyX" and "LeftJoyY" must be defined in the Input Manager, because GetAxis throws
		// for unknown names.
		float joyX = Input.GetAxis("LeftJoyX");
		float joyY = Input.GetAxis("LeftJoyY");

		float mouseX = Input.GetAxis("Mouse X");
		float mouseY = Input.GetAxis("Mouse Y");

		// Sequence of code to run if the player hits the end platform
		if (lvlend == true) {

			// Mouse motion clears the keyboard and gamepad choice back to neutral, and select or
			// Enter then acts on nothing.
			if(mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0) {
				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
			} else {
				if(joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow)) {
					show = true;
				}
				// The stick moves one step per push, because CanGo comes back only when the
				// vertical axis is exactly zero. After a down step, the up check cannot fire in
				// the same frame.
				if(CanGo) {
					if (joyY < 0 || Input.GetKeyDown(KeyCode.DownArrow)) {
						if(neutral) {
							resume = true;
							neutral = false;
							CanGo = false;
						} else if(resume) {
							menu = true;
							resume = false;
							CanGo = false;
						} else if(menu) {
							restart = true;
							menu = false;
							CanGo = false;
						} else if(restart) {
							resume = true;
							restart = false;
							CanGo = false;
						}
					}
				}
				// With nothing chosen, up has no effect; the first step must be down.
				if(CanGo) {
					if (joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow)) {
						if(resume) {
							restart = true;
							resume = false;
							CanGo = false;
						} else if(restart) {
							menu = true;
							restart = false;
							CanGo = false;
						} else if(menu) {
							resume = true;
							menu = false;
							CanGo = false;
						}
					}
				}
				if(joyY == 0) {
					CanGo = true;
				}
			}

			// Instantiating the bool variable to their colour values if they have scores within the set thresholds
			if(Timer.timer < GlobalCont.control.lvl32best) {
				// Checked every frame while the screen is up. lvl32best must start above any real
				// time, or no best is ever stored.
				GlobalCont.control.lvl32best = Timer.timer;
				GlobalCont.control.lvl32time = Timer.niceTime;
			}
			// 235.009 s sits just past the 03:55 target and 195.009 s just past 03:15. A 210 s run
			// gives green and a 190 s run gives blue. Lower medals are set only when no better one
			// exists, and blue clears the rest, so a medal is never lost.
			if(Timer.timer > 235.009f) {
				if(!(GlobalCont.control.lvl32green || GlobalCont.control.lvl32blue)){
					GlobalCont.control.lvl32purple = true;
				}
			} else if(Timer.timer <= 235.009f && Timer.timer > 195.009f) {
				if(!(GlobalCont.control.lvl32green || GlobalCont.control.lvl32blue)){
					GlobalCont.control.lvl32green = true;
					GlobalCont.control.lvl32purple = false;
				}
			} else if(Timer.timer <= 195.009f) {
				GlobalCont.control.lvl32blue = true;
				GlobalCont.control.lvl32green = false;
				GlobalCont.control.lvl32purple = false;
			}
		}
	}

	void LateUpdate() {
		// The choice flags start false and change only once lvlend is true, so select does nothing
		// before the end screen.
		if (Input.GetButtonDown("select") == true || Input.GetKeyDown(KeyCode.Return) == true) {
			if(resume) {
				SceneManager.LoadSceneAsync ("lvl33");
			} else if(menu) {
				SceneManager.LoadSceneAsync ("playmenu");
			} else if(restart) {
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}

		}
	}
	
}
