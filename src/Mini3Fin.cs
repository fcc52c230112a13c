/*
 * Shows the results once an object tagged Player1 reaches the trigger, using the mini3 fields in
 * GlobalCont.control, thresholds near 26 and 30 seconds, and mini4 as the next scene. The
 * ShowScore coroutine sets lvlend after two seconds. lvlend then gates the panel in OnGUI and all
 * input handling in Update. Update keeps at most one option selected and uses CanGo so that a held
 * stick moves only once. LateUpdate or a clicked GUI button loads the chosen scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Mini3Fin : MonoBehaviour {

	public AudioSource ending;
	public Texture tex;
	public Texture tex2;
	public Texture tex3;
	public Texture unpause;
	public Texture menusymbol;
	public Texture restartsymbol;
	public Texture selectTex;
	public Font f;
	/// <summary>
	/// Delays lvlend, and with it the panel and menu input, by two seconds after the trigger.
	/// </summary>
	IEnumerator ShowScore()
	{
		yield return new WaitForSeconds(2);
		ending.Play();
		lvlend = true;
	}
	void Start()
	{
		show = false;
		resume = false;
		menu = false;
		restart = false;
		neutral = true;
		CanGo = true;
		lvlend = false;
	}

	//keycontrols

	private bool lvlend;
	bool show;
	bool menu;
	bool resume;
	bool restart;
	bool neutral;
	bool CanGo;
	/// <summary>
	/// The finish flag is stored immediately, independent of the delay before the panel appears.
	/// </summary>
	void OnTriggerEnter (Collider col){
		if (col.gameObject.tag == "Player1")
		{
			GlobalCont.control.mini3finish = true;
			StartCoroutine(ShowScore());
		}
	}
	void OnGUI()
	{
		// Maps the virtual vW by vH layout to the real screen, so all the fixed coordinates below
		// scale with the window.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width/GlobalCont.control.vW,Screen.height/GlobalCont.control.vH,1));
		GUI.depth = -2000;
		GUI.skin.font = f;
		// The pause overlay shows the same times and medal as the results panel, without the
		// buttons.
		if (MenuGoTo.Pause) {
			GUI.DrawTexture (new Rect (675,150,100,100),tex);
			GUI.Label (new Rect(825,175,300,100),"00:26:00");
			GUI.DrawTexture (new Rect (675,350,100,100),tex2);
			GUI.Label (new Rect(825,375,300,100),"00:30:00");
			GUI.DrawTexture (new Rect (675,550,100,100),tex3);
			GUI.Label (new Rect(825,575,300,100),"__:__:__");
			GUI.Label (new Rect (1245,600,500,500), GlobalCont.control.mini3time);
			// Later draws cover earlier ones in the same rect, so blue (tex) shows above green
			// (tex2) and purple (tex3).
			if (GlobalCont.control.mini3purple) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex3);
			}
			if (GlobalCont.control.mini3green) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex2);
			}
			if (GlobalCont.control.mini3blue) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex);
			}
		}
		if (lvlend)
		{
			//black boxes
			GUI.Box(new Rect(125,130,425,GlobalCont.control.vH),string.Empty);
			GUI.Box(new Rect(125,130,425,GlobalCont.control.vH),string.Empty);
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH),string.Empty);
			GUI.Box(new Rect(650,0,450,GlobalCont.control.vH),string.Empty);
			GUI.Box(new Rect(650,0,450,GlobalCont.control.vH),string.Empty);
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH),string.Empty);
			GUI.Box (new Rect (1150, 200, 400, 500),string.Empty);
			GUI.Box (new Rect (1150, 200, 400, 500),string.Empty);
			GUI.Box (new Rect (1150, 200, 400, 500),string.Empty);

			GUI.DrawTexture (new Rect (675,150,100,100),tex);
			GUI.Label (new Rect(825,175,300,100),"00:26:00");
			GUI.DrawTexture (new Rect (675,350,100,100),tex2);
			GUI.Label (new Rect(825,375,300,100),"00:30:00");
			GUI.DrawTexture (new Rect (675,550,100,100),tex3);
			GUI.Label (new Rect(825,575,300,100),"__:__:__");
			GUI.Label (new Rect (1245,625,500,100), GlobalCont.control.mini3time);
			GUI.DrawTexture (new Rect (1150,600,400,100),selectTex);
			//button graphics
			GUI.color = new Color (0f,0.6f,1f,1f);
			GUI.DrawTexture (new Rect (262, 150, 150, 150), unpause);
			GUI.DrawTexture (new Rect (262, 350, 150, 150), menusymbol);
			GUI.DrawTexture (new Rect (262, 550, 150, 150), restartsymbol);
			//buttons
			if (GUI.Button (new Rect (165, 150, 350, 150), string.Empty)) {
				SceneManager.LoadSceneAsync ("mini4");

			}
			if (GUI.Button (new Rect (165, 350, 350, 150), string.Empty)) {
				SceneManager.LoadSceneAsync ("playmenu");

			}
			if (GUI.Button (new Rect (165, 550, 350, 150), string.Empty)) {
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}
			GUI.color = Color.white;
			if (GlobalCont.control.mini3purple) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex3);
			}
			if (GlobalCont.control.mini3green) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex2);
			}
			if (GlobalCont.control.mini3blue) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex);
			}
			// The highlight is drawn only after stick or arrow input, and not after mouse
			// movement.
			if (show) {
				if (resume) {
					GUI.DrawTexture (new Rect (165,145,350,165),selectTex);
				} else if (menu) {
					GUI.DrawTexture (new Rect (165,345,350,165),selectTex);
				} else if (restart) {
					GUI.DrawTexture (new Rect (165,545,350,165),selectTex);
				}
			}
		}
	}
	void Update(){
		float joyX = Input.GetAxis ("LeftJoyX");
		float joyY = Input.GetAxis ("LeftJoyY");
		float mouseX = Input.GetAxis ("Mouse X");
		float mouseY = Input.GetAxis ("Mouse Y");
		if (lvlend) {
			// Mouse movement clears the selection to neutral and hides the highlight.
			if (mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0) {
				//if mouse moves, hide the lines
				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
			} else {
				if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow))
				{
					show = true;
				}
				// From neutral, down selects resume. Then down moves resume to menu to restart and
				// wraps back to resume.
				if (CanGo) {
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
						} else if (restart){
							resume = true;
							restart = false;
							CanGo = false;
						}
					}
				}
				// Up moves resume to restart to menu to resume, and ignores neutral.
				if (CanGo) {
					if (joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow)) {
						if (resume) {
							restart = true;
							resume = false;
							CanGo = false;
						} else if (restart) {
							menu = true;
							restart = false;
							CanGo = false;
						} else if (menu) {
							resume = true;
							menu = false;
							CanGo = false;
						}
					}	
				}
				//check to see if controller arrives at deadzone
				if (joyY == 0) {
					CanGo = true;
				}
			}
			// This replaces the stored best and its display string whenever the current timer is
			// lower.
			if (Timer.timer < GlobalCont.control.mini3best) {
				GlobalCont.control.mini3best = Timer.timer;
				GlobalCont.control.mini3time = Timer.niceTime;
			}
			// Above 30.009, purple is set only if no better medal is held. For example, 28.0 gives
			// green unless blue is already held.
			if (Timer.timer > 30.009f) {
				if (!GlobalCont.control.mini3green && !GlobalCont.control.mini3blue) {
					GlobalCont.control.mini3purple = true;
				}
			} else if (Timer.timer <= 30.009f && Timer.timer > 26.009f) {
				if (!GlobalCont.control.mini3green && !GlobalCont.control.mini3blue) {
					GlobalCont.control.mini3green = true;
					GlobalCont.control.mini3purple = false;
				}
			} else if (Timer.timer <= 26.009f) {
				GlobalCont.control.mini3blue = true;
				GlobalCont.control.mini3green = false;
				GlobalCont.control.mini3purple = false;
			}
		}
	}
	void LateUpdate(){
		// The chosen scene is loaded only when resume, menu or restart is selected.
		if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return)) {
			if (resume) {
				SceneManager.LoadSceneAsync ("mini4");
			} else if (menu) {
				SceneManager.LoadSceneAsync ("playmenu");
			} else if (restart) {
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}
		}
	}

}
