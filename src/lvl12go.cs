/*
 * Runs the end-of-level sequence for a trigger volume. When Player1 enters, it sets a finish flag
 * in GlobalCont.control and starts a coroutine. After two seconds the coroutine plays the ending
 * sound and sets lvlend. From then on, Update steps a highlight through three choices, records the
 * best Timer value and picks a medal flag. OnGUI draws the panels, and LateUpdate acts on the
 * highlighted choice when select or Return is pressed. The fields resume, menu and restart share
 * the highlighted choice, and no more than one of them is ever true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl12go : MonoBehaviour {

	/// <summary>
	/// Started by ShowScore two seconds after each Player1 entry.
	/// </summary>
	public AudioSource ending;

	/// <summary>
	/// The same three textures mark the three target-time rows and serve as the blue, green and
	/// purple medal images.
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
	/// Only ShowScore sets this, and nothing resets it to false. It enables the end panels and the
	/// input and scoring in Update.
	/// </summary>
	private bool lvlend;
	/// <summary>
	/// show decides whether the highlight is drawn. neutral is true until the first down step.
	/// CanGo limits stick movement to one step per push until the vertical axis reads zero again.
	/// </summary>
	bool show;
	bool menu;
	bool resume;
	bool restart;
	bool neutral;
	bool CanGo;

	/// <summary>
	/// The flag is set after the sound starts, so the panels appear with the sound.
	/// </summary>
	IEnumerator ShowScore() {
		yield return new WaitForSeconds(2f);
		ending.Play ();
		lvlend = true;
	}
	
	void Start ()
	{
		show = false;
		resume = false;
		menu = false;
		restart = false;
		neutral = true;
		CanGo = true;

		lvlend = false;
	}

	void OnTriggerEnter (Collider col)
	{
		// A second entry starts another coroutine and replays the sound.
		if (col.gameObject.tag == "Player1") {
			// This class works with the lvl14 fields: finish, best, time and the three medal
			// flags.
			GlobalCont.control.lvl14finish = true;
			StartCoroutine (ShowScore ());
		}
	}

	void OnGUI()
	{
		// Compute a matrix to scale our GUI according to screen size
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1.0f));
		
		// The negative depth puts this GUI in front of other OnGUI scripts.
		GUI.depth = -2000;
		GUI.skin.font = f;
		
		// The pause overlay appears even before the finish and shows target times, the stored best
		// time and the stored medal.
		if (MenuGoTo.Pause) {
			GUI.DrawTexture(new Rect(675f, 150f, 100f, 100f),tex);
			GUI.Label(new Rect(825f, 175, 300f, 100f), "01:30:00");
			GUI.DrawTexture(new Rect(675f, 350f, 100f, 100f),tex2);
			GUI.Label(new Rect(825f, 375, 300f, 100f), "01:50:00");
			GUI.DrawTexture(new Rect(675f, 550f, 100f, 100f),tex3);
			GUI.Label(new Rect(825f, 575, 300f, 100f), "__:__:__");
			
			GUI.Label(new Rect(1245f, 600f, 500f, 500f), GlobalCont.control.lvl14time);
			
			// Later draws land on top in the shared rect, so blue shows over green and green shows
			// over purple.
			if(GlobalCont.control.lvl14purple) {GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex3);}
			if(GlobalCont.control.lvl14green) {GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex2);}
			if(GlobalCont.control.lvl14blue) {GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex);}
		}
		
		if(lvlend) {
			// Three identical draws of each box stack its background.
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
			
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
			
			GUI.Box(new Rect(1150f, 200f, 400f, 500f), string.Empty);
			GUI.Box(new Rect(1150f, 200f, 400f, 500f), string.Empty);
			GUI.Box(new Rect(1150f, 200f, 400f, 500f), string.Empty);
			
			GUI.DrawTexture(new Rect(675f, 150f, 100f, 100f),tex);
			GUI.Label(new Rect(825f, 175, 300f, 100f), "01:30:00");
			GUI.DrawTexture(new Rect(675f, 350f, 100f, 100f),tex2);
			GUI.Label(new Rect(825f, 375, 300f, 100f), "01:50:00");
			GUI.DrawTexture(new Rect(675f, 550f, 100f, 100f),tex3);
			GUI.Label(new Rect(825f, 575, 300f, 100f), "__:__:__");
			
			GUI.Label(new Rect(1245f, 625f, 500f, 100f), GlobalCont.control.lvl14time);
			
			GUI.DrawTexture (new Rect (1150, 600, 400f, 100f), selectTex);
			
			// The blue tint covers the icons and buttons until it is reset to white before the
			// medal.
			GUI.color = new Color(0f, 0.6f, 1f, 1f);
			GUI.DrawTexture (new Rect (262, 150f, 150f, 150f), unpause);
			GUI.DrawTexture (new Rect (262, 350f, 150f, 150f), menusymbol);
			GUI.DrawTexture (new Rect (262, 550f, 150f, 150f), restartsymbol);
			
			// Clicking works independently of the keyboard highlight. The top button loads lvl12
			// by name, and the bottom button reloads the current scene by build index.
			if (GUI.Button (new Rect (165, 150f, 350f, 150f), string.Empty)) {
				SceneManager.LoadSceneAsync ("lvl12");
			}

			if (GUI.Button (new Rect (165, 350f, 350f, 150f), string.Empty)) {
				SceneManager.LoadSceneAsync ("playmenu");
			}

			if (GUI.Button (new Rect (165, 550f, 350f, 150f), string.Empty)) {
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}
			
			GUI.color = Color.white;
			
			if(GlobalCont.control.lvl14purple) {GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex3);}
			if(GlobalCont.control.lvl14green) {GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex2);}
			if(GlobalCont.control.lvl14blue) {GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex);}
			
			// Each highlight rect starts 5 above its button and is 15 taller.
			if (show) {
				if(resume) {
					GUI.DrawTexture (new Rect (165, 145f, 350f, 165f), selectTex);
				}
				else if(menu) {
					GUI.DrawTexture (new Rect (165, 345f, 350f, 165f), selectTex);
				}
				else if(restart) {
					GUI.DrawTexture (new Rect (165, 545f, 350f, 165f), selectTex);
				}
			}
		}
	}

	void Update()
	{
		float joyX = Input.GetAxis ("LeftJoyX");
		float joyY = Input.GetAxis ("LeftJoyY");
		
		float mouseX = Input.GetAxis ("Mouse X");
		float mouseY = Input.GetAxis ("Mouse Y");

		if (lvlend) {
			
			// Moving the mouse drops the selection back to neutral and hides it, and this frame
			// ignores the stick and arrows.
			if (mouseX < 0f || mouseY < 0f || mouseX > 0f || mouseY > 0f) {
				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
				
			}
			
			else {
				
				if (joyX < 0f || joyY < 0f || joyX > 0f || joyY > 0f || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow)) {
					show = true;
				}
				// Down goes neutral to resume, then to menu, then to restart, then back to resume.
				// Clearing CanGo stops the up block from stepping in the same frame. Example: with
				// resume selected and joyY at -0.5, the selection becomes menu.
				if (CanGo) {
					if (joyY < 0 || Input.GetKeyDown (KeyCode.DownArrow)) {
						if (neutral) {
							resume = true;
							neutral = false;
							CanGo = false;
							
						} 
						else if (resume) {
							menu = true;
							resume = false;
							CanGo = false;
						} 
						else if (menu) {
							restart = true;
							menu = false;
							CanGo = false;
						}
						
						else if (restart) {
							resume = true;
							restart = false;
							CanGo = false;
						}
					}
				}
				
				// Up goes resume to restart, then to menu, then back to resume. It has no neutral
				// branch, so up does nothing before the first down step.
				if (CanGo) {
					if (joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow)) {
						
						if (resume) {
							restart = true;
							resume = false;
							CanGo = false;
						}
						
						else if (restart) {
							menu = true;
							restart = false;
							CanGo = false;
						}
						
						else if (menu) {
							resume = true;
							menu = false;
							CanGo = false;
						}
					}
				}
				
				
				// A centered stick rearms stepping. Arrow keys step once per press because
				// GetKeyDown is true only on the frame of the press.
				if (joyY == 0) {
					CanGo = true;
				}			
			}
			
			// Each frame after the finish, a timer value lower than lvl14best replaces it and
			// copies Timer.niceTime into lvl14time.
			if(Timer.timer < GlobalCont.control.lvl14best) { 
				GlobalCont.control.lvl14best = Timer.timer;
				GlobalCont.control.lvl14time = Timer.niceTime;
			}
			
			// The bands are: above 110.009 is purple, 90.009 to 110.009 is green, and 90.009 or
			// less is blue. Purple and green are skipped once a green or blue is stored, while
			// blue replaces anything. Example: a timer of 100 with no medal stored sets green.
			if(Timer.timer > 110.009f) {
				if(!GlobalCont.control.lvl14green && !GlobalCont.control.lvl14blue) {
					GlobalCont.control.lvl14purple = true;
				}
			}
			
			else if(Timer.timer <= 110.009f && Timer.timer > 90.009f) {
				if(!GlobalCont.control.lvl14green && !GlobalCont.control.lvl14blue) {
					GlobalCont.control.lvl14green = true;
					GlobalCont.control.lvl14purple = false;
				}
			}
			
			else if(Timer.timer <= 90.009f) {
				GlobalCont.control.lvl14blue = true;
				GlobalCont.control.lvl14green = false;
				GlobalCont.control.lvl14purple = false;
			}
		}
	}
	
	void LateUpdate()
	{
		// LateUpdate follows Update, so the confirmed choice includes this frame's step. With no
		// choice true, the press is ignored.
		if(Input.GetButtonDown ("select") || Input.GetKeyDown (KeyCode.Return)) {
			if(resume) {
				SceneManager.LoadSceneAsync("lvl12");
			}
			
			else if(menu) {
				SceneManager.LoadSceneAsync("playmenu");
			}
			
			else if(restart) {
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}
		}
	}
}
