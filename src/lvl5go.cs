/*
 * Runs the end-of-level screen. When an object tagged Player1 enters the trigger, it sets
 * lvl7finish, and ShowScore waits two seconds, plays the ending sound and sets lvlend. From then
 * on, Update moves a selection among three options using the stick, the arrow keys or the mouse,
 * keeps the best Timer.timer, and picks a medal band. OnGUI draws the panel and the highlight from
 * the same flags, and LateUpdate turns a select or Return press into a scene load. While
 * MenuGoTo.Pause is set, OnGUI also shows the target times, the stored best time and the medal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class lvl5go : MonoBehaviour {

	public AudioSource ending;


	/// <summary>
	/// tex, tex2 and tex3 sit beside the 00:30:00, 00:50:00 and __:__:__ labels, and they also
	/// stand for the blue, green and purple medals.
	/// </summary>
	public Texture tex;
	public Texture tex2;

	public Texture tex3;	
	public Texture unpause;
	public Texture menusymbol;

	public Texture restartsymbol;
	public Texture selectTex;
	public Font f;


	/// <summary>
	/// Set only by ShowScore; it gates the end panel in OnGUI and all input and score handling in
	/// Update.
	/// </summary>
	private bool lvlend;



	/// <summary>
	/// Exactly one of neutral, resume, menu and restart is true after every step in Update; show
	/// only decides whether the highlight is drawn.
	/// </summary>
	private bool show;
	private bool menu; 
	private bool resume;
	private bool restart;
	private bool neutral;
	/// <summary>
	/// Cleared after each step so that a held stick moves the selection once; it is set again when
	/// LeftJoyY reads zero.
	/// </summary>
	private bool CanGo;




	/// <summary>
	/// Each trigger entry starts another run of this coroutine, so the sound plays once per entry.
	/// </summary>
	IEnumerator ShowScore(){

		yield return new WaitForSeconds(2);
		ending.Play ();


		lvlend = true;
	}

	void Start () {

		show = false;
		resume = false;
		menu = false;
		neutral = true;
		restart = false;
		CanGo = true;

		lvlend = false;
	}

	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "Player1") {

			GlobalCont.control.lvl7finish = true;

			StartCoroutine (ShowScore ());

		}
	}

	void OnGUI (){

		// Scales the layout, written for a vW by vH screen, to the real screen; if vW is 1920 and
		// the screen is 3840 wide, x 1200 lands at 2400.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1f));

		// A lower depth draws this GUI above GUI with higher depth.
		GUI.depth = -2000;
		GUI.skin.font = f;

		if (MenuGoTo.Pause) {
			GUI.DrawTexture (new Rect (675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
			GUI.Label (new Rect (825, 175, 300, 100), "00:30:00");

			GUI.DrawTexture (new Rect (675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
			GUI.Label (new Rect (825, 375, 300, 100), "00:50:00");

			GUI.DrawTexture (new Rect (675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
			GUI.Label (new Rect (825, 575, 300, 100), "__:__:__");

			GUI.Label (new Rect (1245, 600, 500, 500), GlobalCont.control.lvl7time);

			// When several medal flags are true, later draws cover earlier ones, so blue shows
			// over green and green over purple.
			if (GlobalCont.control.lvl7purple == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
			}

			if (GlobalCont.control.lvl7green == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
			}

			if (GlobalCont.control.lvl7blue == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
			}
		}

		if (lvlend) {
			// Each box is drawn three times at the same rectangle, so their backgrounds stack.
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), "");


			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), "");
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), "");
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), "");

			GUI.Box (new Rect (1150, 200, 400, 500), "");
			GUI.Box (new Rect (1150, 200, 400, 500), "");
			GUI.Box (new Rect (1150, 200, 400, 500), "");


			GUI.DrawTexture (new Rect (675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
			GUI.Label (new Rect (825, 175, 300, 100), "00:30:00");

			GUI.DrawTexture (new Rect (675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
			GUI.Label (new Rect (825, 375, 300, 100), "00:50:00");

			GUI.DrawTexture (new Rect (675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
			GUI.Label (new Rect (825, 575, 300, 100), "__:__:__");

			GUI.Label (new Rect (1245, 625, 500, 100), GlobalCont.control.lvl7time);
			GUI.DrawTexture (new Rect (1150, 600, 400, 100), selectTex, ScaleMode.ScaleToFit, true, 0);





			// The blue tint covers the icons and the label-less buttons until it is reset to white
			// below.
			GUI.color = new Color(0f,0.6f,1f,1f);
			GUI.DrawTexture (new Rect (262, 150, 150, 150), unpause, ScaleMode.ScaleToFit, true, 0);

			GUI.DrawTexture (new Rect (262, 350, 150, 150), menusymbol, ScaleMode.ScaleToFit, true, 0);

			GUI.DrawTexture (new Rect (262, 550, 150, 150), restartsymbol, ScaleMode.ScaleToFit, true, 0);

			// Mouse clicks on these buttons act at once, whatever option is highlighted.
			if (GUI.Button (new Rect (165, 150, 350, 150), "")) {
				
				SceneManager.LoadSceneAsync ("lvl5");



			
			} 
			if (GUI.Button (new Rect (165, 350, 350, 150), "")) {

			
				SceneManager.LoadSceneAsync("playmenu");



			}

			if (GUI.Button (new Rect (165, 550, 350, 150), "")) {


			    

				// Reloads the active scene by its build index, synchronously, unlike the two
				// asynchronous loads above.
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);



			}

			GUI.color = Color.white;


			if (GlobalCont.control.lvl7purple == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
			}

			if (GlobalCont.control.lvl7green == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
			}

			if (GlobalCont.control.lvl7blue == true) {
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
			}

			// The highlight is drawn slightly taller than its button; nothing is drawn while
			// neutral.
			if (show == true) {
				if (resume == true) {
					GUI.DrawTexture (new Rect (165, 145, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
				} else if (menu == true) {
					GUI.DrawTexture (new Rect (165, 345, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
				} else if (restart == true) {
					GUI.DrawTexture (new Rect (165, 545, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
				}
			}

		}
	}

	void Update(){

		float joyX = Input.GetAxis ("LeftJoyX");
		float joyY = Input.GetAxis ("LeftJoyY");

		float mouseX = Input.GetAxis("Mouse X");
		float mouseY = Input.GetAxis("Mouse Y");

		if (lvlend) {

			// Any mouse motion hides the highlight and clears the selection to neutral, and stick
			// and key steps are skipped on that frame.
			if (mouseX < 0f || mouseY < 0f || mouseX > 0f || mouseY > 0f) {

				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
			} else {



				// Any stick deflection or arrow press reveals the highlight, even when CanGo
				// blocks the step itself.
				if (joyX < 0f || joyY < 0f || joyX > 0f || joyY > 0f || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow)) {

					show = true;

			

				}

				if (CanGo == true) {

					// Down cycles from neutral to resume, then menu, then restart, then back to
					// resume.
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

					// Up cycles from resume to restart, then menu, then back to resume; from
					// neutral it does nothing.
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

				// With joyY at zero, as when only keys are used, CanGo is set again in the same
				// frame, so each arrow press moves one step.
				if (joyY == 0) {

					CanGo = true;
				}
			}

			// Runs every frame after the level ends and keeps the smallest time, with its text
			// form in lvl7time.
			if (Timer.timer < GlobalCont.control.lvl7best) {

				GlobalCont.control.lvl7best = Timer.timer;
				GlobalCont.control.lvl7time = Timer.niceTime;

				}

		

			// A time above 50.009 gives purple, above 30.009 gives green, and anything lower gives
			// blue. Purple and green are only set when no better medal is stored, while blue
			// always replaces the others; a 42.5 run with no medal sets green, and a later 55 run
			// leaves green in place.
			if (Timer.timer > 50.009f) {

				if (GlobalCont.control.lvl7green == false && GlobalCont.control.lvl7blue == false){
				GlobalCont.control.lvl7purple = true;
				}

			} else if (Timer.timer <= 50.009f && Timer.timer > 30.009f) {
				if (GlobalCont.control.lvl7green == false && GlobalCont.control.lvl7blue == false){
					GlobalCont.control.lvl7green = true;
					GlobalCont.control.lvl7purple = false;
				}

			} else if (Timer.timer <= 30.009f) {
				GlobalCont.control.lvl7blue = true;
				GlobalCont.control.lvl7green = false;
				GlobalCont.control.lvl7purple = false;
		
			}



		}

	}
	/// <summary>
	/// The option flags only change after the level ends, so before then a press loads nothing.
	/// </summary>
	void LateUpdate(){
		if (Input.GetButtonDown ("select") || Input.GetKeyDown (KeyCode.Return)) {
			if (resume == true) {

				SceneManager.LoadSceneAsync("lvl5");


			
			} else if (menu == true) {

				SceneManager.LoadSceneAsync("playmenu");



			} else if (restart == true) {

				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

			}

		}

	}
}
