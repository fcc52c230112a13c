/*
 * Shows the results screen after the level is finished and handles its three-option menu. An
 * object tagged Player1 entering the trigger sets a global finish flag and starts a coroutine,
 * which waits two seconds, plays the ending sound and sets lvlend. From then on, Update moves a
 * one-hot selection from stick or arrow input and refreshes the stored best time and medal flags
 * in GlobalCont.control from Timer.timer every frame. OnGUI draws panels, icons, medal and
 * highlight from this state, and LateUpdate loads the selected scene when select or Return is
 * pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl37go : MonoBehaviour {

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
	/// Set only by ShowScore; gates the results drawing in OnGUI and both menu input and scoring in
	/// Update.
	/// </summary>
	private bool lvlend;
	/// <summary>
	/// Whether the selection highlight is drawn; stick or arrow input sets it, and mouse motion
	/// clears it.
	/// </summary>
	private bool show;
	/// <summary>
	/// menu, resume and restart form a one-hot selection: at most one is true, and none is true
	/// while neutral is true.
	/// </summary>
	private bool menu;
	private bool resume;
	private bool restart;
	private bool neutral;
	/// <summary>
	/// Lets a held stick step only once, until LeftJoyY returns to exactly zero.
	/// </summary>
	private bool CanGo;
	
	/// <summary>
	/// Each trigger entry starts one of these; the two-second wait delays the results and the
	/// ending sound.
	/// </summary>
	IEnumerator ShowScore() {
		yield return new WaitForSeconds(2.0f);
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

	void OnTriggerEnter (Collider col) 
	{
		// Only the Player1 tag counts, and the finish flag is set immediately, before the delayed
		// results screen.
		if (col.gameObject.tag == "Player1") {
			GlobalCont.control.lvl36finish = true;
			StartCoroutine (ShowScore());
		}
	}

	void OnGUI () {
		// Scales GUI drawing by screen size over vW and vH, so every fixed rect below is in
		// virtual layout units.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));
		GUI.depth = -2000;
		GUI.skin.font = f;
		
		// While paused, the medal times, best time and earned medal are drawn, but no result
		// buttons.
		if(MenuGoTo.Pause == true)
		{
			GUI.DrawTexture (new Rect(675,150,100,100), tex, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect(825,175,300,100),"02:05:00");
			GUI.DrawTexture (new Rect(675,350,100,100), tex2, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect(825,375,300,100),"02:40:00");
			GUI.DrawTexture (new Rect(675,550,100,100), tex3, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect(825,575,300,100),"__:__:__");

			GUI.Label (new Rect(1245,600,500,500), GlobalCont.control.lvl36time);
			
			// All medals use the same rect, so when several flags are set the later draw covers
			// the earlier: blue over green over purple.
			if(GlobalCont.control.lvl36purple == true)
			{	
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
			}
			if(GlobalCont.control.lvl36green == true)
			{	
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
			}
			if(GlobalCont.control.lvl36blue == true)
			{	
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
			}
		}
		
		
		if(lvlend == true)
		{		
			// Every panel box is drawn three times at one rect, so their backgrounds stack.
			GUI.Box (new Rect (125,130,425,GlobalCont.control.vH), "");
			GUI.Box (new Rect (125,130,425,GlobalCont.control.vH), "");
			GUI.Box (new Rect (125,130,425,GlobalCont.control.vH), "");

			GUI.Box (new Rect (650,0,450,GlobalCont.control.vH), "");
			GUI.Box (new Rect (650,0,450,GlobalCont.control.vH), "");
			GUI.Box (new Rect (650,0,450,GlobalCont.control.vH), "");

			GUI.Box (new Rect (1150,200,400,500), "");
			GUI.Box (new Rect (1150,200,400,500), "");
			GUI.Box (new Rect (1150,200,400,500), "");

			GUI.DrawTexture (new Rect(675,150,100,100), tex, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect(825,175,300,100),"02:05:00");
			GUI.DrawTexture (new Rect(675,350,100,100), tex2, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect(825,375,300,100),"02:40:00");
			GUI.DrawTexture (new Rect(675,550,100,100), tex3, ScaleMode.StretchToFill, true, 0);
			GUI.Label (new Rect(825,575,300,100),"__:__:__");

			GUI.Label (new Rect(1245,625,500,100), GlobalCont.control.lvl36time);
			GUI.DrawTexture (new Rect(1150,600,400,100), selectTex, ScaleMode.StretchToFill, true, 0);
			
			// This tint covers the icons and the invisible buttons until GUI.color returns to
			// white.
			GUI.color = new Color (0f, 0.6f, 1f, 1f);

			GUI.DrawTexture (new Rect(262f,150f,150f,150f), unpause, ScaleMode.StretchToFill, true, 0);
			GUI.DrawTexture (new Rect(262f,350f,150f,150f), menusymbol, ScaleMode.StretchToFill, true, 0);
			GUI.DrawTexture (new Rect(262f,550f,150f,150f), restartsymbol, ScaleMode.StretchToFill, true, 0);
			
			// The buttons have empty labels and sit under the icons, in the same three rows the
			// keyboard highlight marks.
			if (GUI.Button (new Rect (165f, 150f, 350f, 150f), "")) 
			{
				SceneManager.LoadSceneAsync("lvl37");
			}
			
			if (GUI.Button (new Rect (165f, 350f, 350f, 150f), "")) 
			{
				SceneManager.LoadSceneAsync("playmenu");
			}
			
			if (GUI.Button (new Rect (165f, 550f, 350f, 150f), "")) 
			{
				// Restart reloads the active scene synchronously by build index; the other buttons
				// load named scenes asynchronously.
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
			
			GUI.color = Color.white;

			
			if(GlobalCont.control.lvl36purple == true)
			{	
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
			}
			if(GlobalCont.control.lvl36green == true)
			{	
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
			}
			if(GlobalCont.control.lvl36blue == true)
			{	
				GUI.DrawTexture (new Rect (1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
			}
			
			if(show == true)
			{
				if(resume == true)
				{
					// The highlight reaches five units above and ten below its 150-high button
					// row.
					GUI.DrawTexture (new Rect (165,145,350,165), selectTex, ScaleMode.StretchToFill, true, 0);
				}
				else if(menu == true)
				{
					GUI.DrawTexture (new Rect (165,345,350,165), selectTex, ScaleMode.StretchToFill, true, 0);
				}
				else if(restart == true)
				{
					GUI.DrawTexture (new Rect (165,545,350,165), selectTex, ScaleMode.StretchToFill, true, 0);
				}
			}
		}
	}

	void Update () {
		//MENU CONTROLS
		
		float joyX = Input.GetAxis ("LeftJoyX");
		float joyY = Input.GetAxis ("LeftJoyY");
		float mouseX = Input.GetAxis ("Mouse X");
		float mouseY = Input.GetAxis ("Mouse Y");

		if(lvlend == true)
		{
			// Any mouse motion resets the keyboard selection to neutral and hides the highlight.
			if(mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0)
			{
				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
			}
			
			else
			{
				// Stick deflection or an arrow press shows the highlight even when CanGo blocks a
				// step in that frame.
				if(joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
				{
					show = true;
					
				}
				
				if(CanGo == true)
				{
					// Down moves from neutral to resume, then cycles resume, menu, restart,
					// resume; three down steps from neutral land on restart.
					if(joyY < 0 || Input.GetKeyDown(KeyCode.DownArrow))
					{
						if(neutral == true)
						{
							resume = true;
							neutral = false;
							CanGo = false;
						}
						else if(resume == true)
						{
							menu = true;
							resume = false;
							CanGo = false;
						}
						else if(menu == true)
						{
							restart = true;
							menu = false;
							CanGo = false;
						}
						else if(restart == true)
						{
							resume = true;
							restart = false;
							CanGo = false;
						}
					}
				}
				
				
				// After a down step CanGo is false, so up is ignored in the same frame. Up cycles
				// resume, restart, menu, resume and does nothing from neutral.
				if(CanGo == true)
				{
					if(joyY > 0|| Input.GetKeyDown(KeyCode.UpArrow))
					{
						if(resume == true)
						{
							restart = true;
							resume = false;
							CanGo = false;
						}
						else if(restart == true)
						{
							menu = true;
							restart = false;
							CanGo = false;
						}
						else if(menu == true)
						{
							resume = true;
							menu = false;
							CanGo = false;
						}
					}
				}
				
				// Keyboard-only input leaves joyY at zero, so CanGo reopens at the end of every
				// frame and each arrow press moves once.
				if(joyY==0)
				{
					CanGo = true;
				}
			}
			// end of controls
			
			if (Timer.timer < GlobalCont.control.lvl36best) {
				// Checked every frame while results show; only a lower timer replaces the numeric
				// best and its formatted text.
				GlobalCont.control.lvl36best = Timer.timer;
				GlobalCont.control.lvl36time = Timer.niceTime;
			}
			
			// Above 160.009 gives purple, above 125.009 up to 160.009 gives green, and 125.009 or
			// less gives blue. Purple and green are set only if no better medal is held, and blue
			// clears the rest, so a timer of 140 after an earlier blue keeps blue.
			if (Timer.timer > 160.009f) {
				if (!GlobalCont.control.lvl36green && !GlobalCont.control.lvl36blue) {
					GlobalCont.control.lvl36purple = true;
				}
			}
			
			else if (Timer.timer <= 160.009f && Timer.timer > 125.009f) {
				if (!GlobalCont.control.lvl36green && !GlobalCont.control.lvl36blue) {
					GlobalCont.control.lvl36green = true;
					GlobalCont.control.lvl36purple = false;
				}
			}
			
			else if (Timer.timer <= 125.009f) {
				GlobalCont.control.lvl36blue = true;
				GlobalCont.control.lvl36green = false;
				GlobalCont.control.lvl36purple = false;
			}
		}
	}

	/// <summary>
	/// Also runs before the level ends, but the selection flags change only inside the lvlend
	/// branch of Update, so until then none is true and nothing loads.
	/// </summary>
	void LateUpdate () {
		if ((Input.GetButtonDown ("select")) || Input.GetKeyDown (KeyCode.Return)) {
			if (resume == true) {
				SceneManager.LoadSceneAsync ("lvl37");
			} else if (menu == true) {
				SceneManager.LoadSceneAsync ("playmenu");
			} else if (restart == true) {
				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
			}
		}
	}
}
