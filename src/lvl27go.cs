/*
 * Runs a level's finish zone. When a collider tagged Player1 enters, it sets lvl26finish on
 * GlobalCont.control, and two seconds later it plays the ending sound and opens an end panel.
 * While the panel is up, Update moves a highlight among resume, menu and restart using the stick
 * or arrow keys, saves a new best time from Timer and sets one medal flag. OnGUI draws the target
 * times, best time and earned medal on the pause screen and on the panel. LateUpdate and the
 * panel's buttons load the scene for the chosen option.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl27go : MonoBehaviour {

	public AudioSource ending;

	/// <summary>
	/// tex, tex2 and tex3 appear beside the 01:35:00, 02:10:00 and open target times, and also
	/// serve as the blue, green and purple medal images.
	/// </summary>
	public Texture tex;
	public Texture tex2;
	public Texture tex3;
	public Texture unpause;
	public Texture menusymbol;
	public Texture restartsymbol;
	/// <summary>
	/// Drawn both as a fixed strip behind the best time and as the highlight over the chosen
	/// option.
	/// </summary>
	public Texture selectTex;

	public Font f;

	/// <summary>
	/// Set only in ShowScore; it gates the end panel in OnGUI and all selection and scoring work in
	/// Update.
	/// </summary>
	private bool lvlend;
	/// <summary>
	/// Controls whether the highlight is drawn; stick or arrow input sets it, and any mouse motion
	/// clears it.
	/// </summary>
	private bool show;
	/// <summary>
	/// menu, resume and restart mark the highlighted option; each transition in Update sets one and
	/// clears the one it leaves, so at most one is true.
	/// </summary>
	private bool menu;
	private bool resume;
	private bool restart;
	/// <summary>
	/// Stays true until the first downward step, and mouse motion sets it again.
	/// </summary>
	private bool neutral;
	/// <summary>
	/// Limits the stick to one step per push; each step clears it, and it is set again once
	/// LeftJoyY reads exactly 0.
	/// </summary>
	private bool CanGo;

	/// <summary>
	/// Waits two seconds after the finish trigger, then plays the ending sound and sets lvlend,
	/// which starts the panel's drawing and input.
	/// </summary>
	IEnumerator ShowScore(){
		yield return new WaitForSeconds (2f);
		ending.Play ();
		lvlend = true;
	}

	/// <summary>
	/// Starts with no option chosen, so the select handling in LateUpdate loads nothing until the
	/// end sequence has run.
	/// </summary>
	void Start(){
		show = false;
		resume = false;
		menu = false;
		restart = false;
		neutral = true;
		CanGo = true;
		lvlend = false;
	}

	/// <summary>
	/// Each entry by a Player1-tagged collider sets the finish flag and starts its own ShowScore
	/// delay.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player1") {
			GlobalCont.control.lvl26finish = true;
			StartCoroutine (ShowScore ());
		}
	}

	void OnGUI(){

		// Scales all later GUI coordinates by Screen.width over GlobalCont.control.vW and
		// Screen.height over vH, so the fixed rects below are given in those units rather than in
		// pixels.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, 
			new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1.0f));
		GUI.depth = -2000;
		GUI.skin.font = f;

		if (MenuGoTo.Pause == true) {
			GUI.DrawTexture (new Rect (675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect (825, 175, 300, 100), "01:35:00");
			GUI.DrawTexture (new Rect (675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect (825, 375, 300, 100), "02:10:00");
			GUI.DrawTexture (new Rect (675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect (825, 575, 300, 100), "__:__:__");
			GUI.Label (new Rect (1245, 600, 500, 500), GlobalCont.control.lvl26time);

			// The three medal images share one rect and are drawn purple, then green, then blue,
			// so when more than one flag is set the last one covers the rest.
			if (GlobalCont.control.lvl26purple == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
			}

			if (GlobalCont.control.lvl26green == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
			}

			if (GlobalCont.control.lvl26blue == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
			}
		}

		if (lvlend == true) {
			// Each of the three panels is drawn as three identical boxes stacked at the same rect.
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");		
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), "");		
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), "");
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), "");
			GUI.Box (new Rect (1150, 200, 400, 500), "");		
			GUI.Box (new Rect (1150, 200, 400, 500), "");
			GUI.Box (new Rect (1150, 200, 400, 500), "");
			GUI.DrawTexture (new Rect (675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect (825, 175, 300, 100), "01:35:00");
			GUI.DrawTexture (new Rect (675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect (825, 375, 300, 100), "02:10:00");
			GUI.DrawTexture (new Rect (675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect (825, 575, 300, 100), "__:__:__");
			GUI.Label (new Rect (1245, 625, 500, 100), GlobalCont.control.lvl26time);
			GUI.DrawTexture (new Rect (1150, 600, 400, 100), selectTex, ScaleMode.StretchToFill, true, 0);

			// This tint applies to the option icons and buttons below until it is reset to white.
			GUI.color = new Color (0,.6f,1f, 1);

			GUI.DrawTexture (new Rect (262, 150, 150, 150), unpause, ScaleMode.StretchToFill, true, 0);
			GUI.DrawTexture (new Rect (262, 350, 150, 150), menusymbol, ScaleMode.StretchToFill, true, 0);
			GUI.DrawTexture (new Rect (262, 550, 150, 150), restartsymbol, ScaleMode.StretchToFill, true, 0);

			// On a mouse click, the top button loads lvl27 asynchronously, the middle one loads
			// playmenu, and the bottom one reloads the active scene by build index.
			if(GUI.Button (new Rect(165,150,350,150),"")){
				SceneManager.LoadSceneAsync ("lvl27");
			}

			if(GUI.Button (new Rect(165,350,350,150),"")){
				SceneManager.LoadSceneAsync ("playmenu");
			}

			if(GUI.Button (new Rect(165,550,350,150),"")){
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}

			GUI.color = Color.white;

			if (GlobalCont.control.lvl26purple == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
			}

			if (GlobalCont.control.lvl26green == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
			}

			if (GlobalCont.control.lvl26blue == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
			}

			// The highlight is a slightly taller rect around the chosen button; in neutral no
			// branch matches, so nothing is drawn.
			if (show == true) {
				if (resume == true) {
					GUI.DrawTexture (new Rect (165, 145, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
				}else if(menu == true){
					GUI.DrawTexture (new Rect (165, 345, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
				}else if(restart == true){
					GUI.DrawTexture (new Rect (165, 545, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
				}
			}

		}
	}
	void Update () {

		float joyX = Input.GetAxis ("LeftJoyX");
		float joyY = Input.GetAxis ("LeftJoyY");
		float mouseX = Input.GetAxis ("Mouse X");
		float mouseY = Input.GetAxis ("Mouse Y");

		if (lvlend == true) {

			// Any mouse motion hides the highlight and returns to neutral, and the stick and arrow
			// handling is skipped for that frame.
			if (mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0) {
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
					// Down cycles neutral to resume to menu to restart and back to resume; for
					// example, three presses from neutral land on restart.
					if (joyY < 0 || Input.GetKeyDown (KeyCode.DownArrow)) {
						if (neutral == true) {
							resume = true;
							neutral = false;
							CanGo = false;
						} else if (resume == true) {
							menu = true;
							resume = false;
							CanGo = false;
						} else if (menu == true) {
							restart = true;
							menu = false;
							CanGo = false;
						} else if (restart == true) {
							resume = true;
							restart = false;
							CanGo = false;
						} 
					}
				}
				if (CanGo == true) {
					// Up cycles resume to restart to menu and back to resume; from neutral it does
					// nothing, so the first step must be down.
					if (joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow)) {
						if (resume == true) {
							restart = true;
							resume = false;
							CanGo = false;
						} else if (restart == true) {
							menu = true;
							restart = false;
							CanGo = false;
						} else if (menu == true) {
							resume = true;
							menu = false;
							CanGo = false;
						}
					}
				}
				// While the stick is held off-centre the selection stays put; it only steps again
				// after returning to exactly 0.
				if (joyY == 0) {
					CanGo = true;
				}
			}

			// Runs every frame the panel is up; a timer below the stored best replaces both the
			// number and its formatted string.
			if (Timer.timer < GlobalCont.control.lvl26best) {
				GlobalCont.control.lvl26best = Timer.timer;
				GlobalCont.control.lvl26time = Timer.niceTime;
			}

			// Picks the medal from the timer. For example, 100 lies in (95.009, 130.009] and sets
			// green unless green or blue is already set. A time of 80 sets blue and clears the
			// others. A time of 140 sets purple only if neither green nor blue is set, so a better
			// medal is never replaced by a worse one.
			if (Timer.timer > 130.009f) {
				if (GlobalCont.control.lvl26green == false && GlobalCont.control.lvl26blue == false) {
					GlobalCont.control.lvl26purple = true;
				}

			} else if (Timer.timer <= 130.009f && Timer.timer > 95.009f ) {
				if (GlobalCont.control.lvl26green == false && GlobalCont.control.lvl26blue == false) {
					GlobalCont.control.lvl26green = true;
					GlobalCont.control.lvl26purple = false;
				}
			} else if (Timer.timer <= 95.009f){
				GlobalCont.control.lvl26blue = true;
				GlobalCont.control.lvl26green = false;
				GlobalCont.control.lvl26purple = false;
			}
		}

	}
	/// <summary>
	/// The select button or Return confirms the choice: resume loads lvl27, menu loads playmenu,
	/// and restart reloads the active scene; with nothing chosen, nothing loads.
	/// </summary>
	void LateUpdate () {
		if (Input.GetButtonDown ("select") || Input.GetKeyDown (KeyCode.Return)) {
			if(resume == true){
				SceneManager.LoadSceneAsync ("lvl27");
			}else if(menu == true){
				SceneManager.LoadSceneAsync ("playmenu");
			}else if(restart == true){
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
		}
	}

}
