/*
 * Shows the end-of-level screen for this minigame and records its best time and medal in the
 * shared GlobalCont.control store. When a collider tagged "Player1" enters the trigger, the finish
 * flag is set right away. ShowScore then waits two seconds, plays the ending sound and raises
 * lvlend. From then on OnGUI draws the medal criteria, best time and a three-button menu, and
 * Update moves a highlight through the buttons and updates best time and medal each frame.
 * LateUpdate activates the highlighted button on select or Return.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Mini6Fin : MonoBehaviour {
	public AudioSource ending;
	public Texture tex;
	public Texture tex2;
	public Texture tex3;
	public Texture unpause;
	public Texture menusymbol;
	public Texture restartsymbol;
	/// <summary>
	/// Set only by ShowScore; it gates the end screen in OnGUI and all of Update's menu and scoring
	/// work.
	/// </summary>
	private bool lvlend;
	public Texture selectTex;
	private bool show;
	private bool menu;
	private bool resume;
	private bool restart;
	/// <summary>
	/// Exactly one of neutral, resume, menu and restart is true at any time; neutral means no
	/// button is chosen yet.
	/// </summary>
	private bool neutral;
	/// <summary>
	/// Latch that allows one highlight step per stick push; each step clears it, and it is set
	/// again once LeftJoyY reads 0.
	/// </summary>
	private bool CanGo;
	public Font f;

	IEnumerator ShowScore()
	{
		yield return new WaitForSeconds (2.0f);
		ending.Play ();
		lvlend = true;
	}
		
	void Start () {
		show = false;
		resume = false;
		menu = false;
		restart = false;
		neutral = true;
		CanGo = true;
		lvlend = false;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player1") {
			// The flag is set at once on contact, while the score screen appears only after
			// ShowScore's two-second wait.
			GlobalCont.control.mini6finish = true;
			StartCoroutine(ShowScore ());
		}
	}

	void OnGUI () {
		// Scales every rect below from a virtual vW by vH canvas to the real screen, so the fixed
		// coordinates keep their layout at any resolution.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width/GlobalCont.control.vW, Screen.height/GlobalCont.control.vH, 1f));
		GUI.depth = -2000;
		GUI.skin.font=f;

		if (MenuGoTo.Pause == true) {

			//ScoreCritera
			GUI.DrawTexture(new Rect(675,150,100,100), tex); GUI.Label (new Rect (825, 175, 300, 100), "00:37:00");
			GUI.DrawTexture(new Rect(675,350,100,100), tex2); GUI.Label (new Rect (825, 375, 300, 100), "00:42:00");
			GUI.DrawTexture(new Rect(675,550,100,100), tex3); GUI.Label (new Rect (825, 575, 300, 100), "__:__:__");


			//Best Time
			GUI.Label(new Rect(1245,600,500,500), GlobalCont.control.mini6time);
			//Show Best Medal
			if (GlobalCont.control.mini6purple == true) {GUI.DrawTexture(new Rect(1200,250,300,300), tex3);}	
			// The three medal textures share one rect, so when several flags are set, the last one
			// drawn (tex, for blue) covers the others.
			if (GlobalCont.control.mini6green == true) {GUI.DrawTexture(new Rect(1200,250,300,300), tex2);}
			if (GlobalCont.control.mini6blue == true) {GUI.DrawTexture(new Rect(1200,250,300,300), tex);}
		}

		if (lvlend) {
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");
			GUI.Box(new Rect(650, 0,450,  GlobalCont.control.vH),""); GUI.Box(new Rect(650, 0,450,  GlobalCont.control.vH),"");	GUI.Box(new Rect(650, 0,450,  GlobalCont.control.vH),"");
			GUI.Box(new Rect(1150, 200,400,500),""); GUI.Box(new Rect(1150, 200,400,500),"");GUI.Box(new Rect(1150, 200,400,500),"");

			//ScoreCritera
			GUI.DrawTexture(new Rect(675,150,100,100), tex); GUI.Label (new Rect (825, 175, 300, 100), "00:37:00");
			GUI.DrawTexture(new Rect(675,350,100,100), tex2); GUI.Label (new Rect (825, 375, 300, 100), "00:42:00");
			GUI.DrawTexture(new Rect(675,550,100,100), tex3); GUI.Label (new Rect (825, 575, 300, 100), "__:__:__");

			//Best Time
			GUI.Label(new Rect(1245,625,500,100), GlobalCont.control.mini6time);
			GUI.DrawTexture(new Rect(1150,600,400,100), selectTex);


			//Menu Box
			GUI.color = new Color (0f, 0.6f, 1f, 1f); 
			GUI.DrawTexture(new Rect(262,150,150,150), unpause, ScaleMode.StretchToFill, true, 0);
			GUI.DrawTexture(new Rect(262,350,150,150), menusymbol, ScaleMode.StretchToFill, true, 0);
			GUI.DrawTexture(new Rect(262,550,150,150), restartsymbol, ScaleMode.StretchToFill, true, 0);
			// The first and second buttons both load the "playmenu" scene; only the third differs,
			// reloading the current scene by its build index.
			if (GUI.Button (new Rect (165, 150, 350,150), "")){SceneManager.LoadSceneAsync("playmenu");	}
			if (GUI.Button (new Rect (165, 350, 350,150), "")){SceneManager.LoadSceneAsync("playmenu");	}
			if (GUI.Button (new Rect (165, 550, 350,150), "")){SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); }

			GUI.color = Color.white;

			//Show Best Medal
			if (GlobalCont.control.mini6purple == true) {GUI.DrawTexture(new Rect(1200,250,300,300), tex3);}	
			if (GlobalCont.control.mini6green == true) {GUI.DrawTexture(new Rect(1200,250,300,300), tex2);}
			if (GlobalCont.control.mini6blue == true) {GUI.DrawTexture(new Rect(1200,250,300,300), tex);}

			// The highlight is drawn only after joystick or arrow input sets show, and any mouse
			// movement hides it again.
			if (show) {
				if (resume) {GUI.DrawTexture (new Rect (165, 145, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);} 
				else if (menu) {	GUI.DrawTexture (new Rect (165, 345, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);	} 
				else if (restart) {	GUI.DrawTexture (new Rect (165, 545, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);	}	
			}		
		}
	}
	void Update () {
		//Controller Menu
		float joyX = Input.GetAxis("LeftJoyX");
		float joyY = Input.GetAxis("LeftJoyY");
		float mouseX = Input.GetAxis("Mouse X");
		float mouseY = Input.GetAxis("Mouse Y");

		if (lvlend == true) {
			// Any mouse motion drops back to the neutral state, so keyboard or stick selection
			// starts again from the top on the next Down.
			if (mouseX < 0 || mouseY < 0 ||mouseX >0 || mouseY > 0) {
				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
			} else {
				if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow)) {
					show = true;
				}
				if (CanGo == true) {
					// Down cycles neutral, resume, menu, restart and then back to resume; the Up
					// block below cycles the other way and does nothing from neutral.
					if (joyY < 0 || Input.GetKeyDown (KeyCode.DownArrow)) {
						if (neutral) {
							resume = true;
							neutral = false;
							CanGo = false;
						} else if (resume) {
							menu = true;
							resume = false;
							CanGo = false;
						} else if (menu) {
							restart = true;
							menu = false;
							CanGo = false;
						} else if (restart) {
							resume = true;
							restart = false;
							CanGo = false;
						}
					}
				}

				if (CanGo == true) {	if (joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow)) {
						if (resume) {				restart = true;	resume = false;	CanGo = false;
						} else if (restart) {	menu = true;restart = false;	CanGo = false;
						} else if (menu) {	resume = true;	menu = false;	CanGo = false;
						}
					}
				}

				// While the stick is centred, CanGo is reset in the same frame, so each arrow key
				// press moves one step, and a held stick moves only once until it returns to 0.
				if (joyY == 0) {	CanGo = true;	}
			}

			//Get Best Time
			if (Timer.timer < GlobalCont.control.mini6best) {
				// This runs every frame after the level ends, so it keeps the lowest Timer.timer
				// seen against the stored best.
				GlobalCont.control.mini6best = Timer.timer;
				GlobalCont.control.mini6time = Timer.niceTime;
			}

			//Set Medal Values
			if (Timer.timer > 42.009f) {
				// Purple needs a time over 42.009 s and is set only if no better medal is held, so
				// a slower run never downgrades a stored medal.
				if (GlobalCont.control.mini6green != true) {
					if (GlobalCont.control.mini6blue != true) {
						GlobalCont.control.mini6purple = true;
					}
				}
			} else if (Timer.timer <=  42.009f && Timer.timer > 37.009f) {
				// Example: a 40.0 s run with only purple held sets green and clears purple; if
				// blue is already held, nothing changes.
				if (GlobalCont.control.mini6green != true) {
					if (GlobalCont.control.mini6blue != true) {
						GlobalCont.control.mini6green = true;
						GlobalCont.control.mini6purple = false;
					}
				}
			} else if (Timer.timer <= 37.009f) {
				// Blue, for 37.009 s or less, always wins and clears the lower medals; the cutoffs
				// match the 00:37:00 and 00:42:00 rows drawn beside tex and tex2.
				GlobalCont.control.mini6blue = true;
				GlobalCont.control.mini6green = false;
				GlobalCont.control.mini6purple = false;
			}
		}



	}
	void LateUpdate () {
		// The selection flags can only become true in Update while lvlend is set, so this does
		// nothing before the end screen appears.
		if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return)){
			if (resume) {SceneManager.LoadSceneAsync("playmenu");
			} else if (menu) { SceneManager.LoadSceneAsync("playmenu");
			} else if (restart) {SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); }
		}
	}
}
