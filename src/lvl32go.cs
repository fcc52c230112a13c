using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// End trigger and end screen for this level. It records into the lvl31 fields of
/// GlobalCont.control, and its next-level choice loads the scene named "lvl32".
/// </summary>
public class lvl32go : MonoBehaviour {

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
		// Until this delay ends lvlend stays false, so Update reads no menu input and awards no
		// medal.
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
		// Each entry by a "Player1" object starts its own coroutine, so a second entry plays the
		// ending sound again.
		if (col.gameObject.tag == "Player1") {
			GlobalCont.control.lvl31finish = true;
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
			GUI.Label(new Rect(825, 175, 300, 100), "03:05:00");

			GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2);
			GUI.Label(new Rect(825, 375, 300, 100), "03:45:00");

			GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3);
			GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

			GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl31time);


			if(GlobalCont.control.lvl31purple) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3);
			}
			if(GlobalCont.control.lvl31green) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2);
			}
			if(GlobalCont.control.lvl31blue) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex);
			}

		}
		
		// Sequence of code to display this image when the player hits the end platform
		if (lvlend == true) {

			// Box for displaying score
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), " ");
			// Each box is drawn three times on the same rect. The skin's background stacks, so a
			// translucent box shows darker.
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), " ");
			GUI.Box(new Rect(1150, 200, 400, 500), " ");
			GUI.Box(new Rect(1150, 200, 400, 500), " ");
			GUI.Box(new Rect(1150, 200, 400, 500), " ");


			GUI.DrawTexture(new Rect(675, 150, 100, 100), tex);
			GUI.Label(new Rect(825, 175, 300, 100), "03:05:00");

			GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2);
			GUI.Label(new Rect(825, 375, 300, 100), "03:45:00");

			GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3);
			GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");


			// Label for total time 
			GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl31time);

			GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex);

			// This tint covers the icons and buttons up to the reset below. The medal is drawn
			// after the reset, so it is untinted.
			GUI.color = new Color(0, 0.6f, 1, 1.0f);

			GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause);
			GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol);
			GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol);


			// If the player presses on these buttons 
			//	* Next level loads
			//	* Return to menu
			//	* Level restarts
			if (GUI.Button(new Rect(165, 150, 350, 150), "")) {
				SceneManager.LoadSceneAsync ("lvl32");
			}

			if (GUI.Button(new Rect(165, 350, 350, 150), "")) {
				SceneManager.LoadSceneAsync ("playmenu");
			}

			if (GUI.Button(new Rect(165, 550, 350, 150), "")) {
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
			GUI.color = Color.white;

			// The three medals share one rect and draw in the order purple, green, blue. If
			// several flags are set, the later texture covers the earlier one.
			if(GlobalCont.control.lvl31purple) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3);
			}
			if(GlobalCont.control.lvl31green) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2);
			}
			if(GlobalCont.control.lvl31blue) {
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex);
			}

			// The highlight shows only after keyboard or gamepad input, and mouse movement hides
			// it again.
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

		float joyX = Input.GetAxis("LeftJoyX");
		float joyY = Input.GetAxis("LeftJoyY");

		float mouseX = Input.GetAxis("Mouse X");
		float mouseY = Input.GetAxis("Mouse Y");

		// Sequence of code to run if the player hits the end platform
		if (lvlend == true) {

			// Any mouse motion drops back to neutral, so select or Enter does nothing until a
			// direction is chosen again.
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
				// CanGo allows one step per push and is rearmed only when the vertical stick axis
				// reads exactly zero. A down step also blocks the up check in the same frame.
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
				// From neutral, up does nothing; only down enters the list.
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
			if(Timer.timer < GlobalCont.control.lvl31best) {
				// This runs every frame while the screen is up, so lvl31best must start above any
				// real time for a first result to be kept.
				GlobalCont.control.lvl31best = Timer.timer;
				GlobalCont.control.lvl31time = Timer.niceTime;
			}
			// 225.009 s lies just past the 03:45 target and 185.009 s just past 03:05. A 200 s run
			// earns green and a 180 s run earns blue. Purple and green are set only if no better
			// medal exists, and blue clears the others, so a medal never drops.
			if(Timer.timer > 225.009f) {
				if(!(GlobalCont.control.lvl31green || GlobalCont.control.lvl31blue)){
					GlobalCont.control.lvl31purple = true;
				}
			} else if(Timer.timer <= 225.009f && Timer.timer > 185.009f) {
				if(!(GlobalCont.control.lvl31green || GlobalCont.control.lvl31blue)){
					GlobalCont.control.lvl31green = true;
					GlobalCont.control.lvl31purple = false;
				}
			} else if(Timer.timer <= 185.009f) {
				GlobalCont.control.lvl31blue = true;
				GlobalCont.control.lvl31green = false;
				GlobalCont.control.lvl31purple = false;
			}
		}
	}

	void LateUpdate() {
		// The choice flags change only inside the lvlend branch of Update, so this does nothing
		// before the end screen appears.
		if (Input.GetButtonDown("select") == true || Input.GetKeyDown(KeyCode.Return) == true) {
			if(resume) {
				SceneManager.LoadSceneAsync ("lvl32");
			} else if(menu) {
				SceneManager.LoadSceneAsync ("playmenu");
			} else if(restart) {
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}

		}
	}
	
}
