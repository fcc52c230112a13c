/*
 * Shows a score screen after the player reaches this trigger, and records the run's time and
 * medal. A "Player1"-tagged collider marks the level finished in GlobalCont.control and starts a
 * two-second delay; then lvlend turns on the results panel in OnGUI and the menu logic in Update.
 * Update moves a highlight among resume, menu and restart and, every frame, updates the best time
 * and the lvl9 medal flags from Timer.timer. LateUpdate carries out the highlighted choice when
 * select or Return is pressed, while OnGUI's buttons handle mouse clicks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl7go : MonoBehaviour
{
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
	/// Stays false until ShowScore's delay ends, and gates the results panel and all of Update's
	/// work.
	/// </summary>
	bool lvlend;
	bool show;
	/// <summary>
	/// resume, menu and restart mark the highlighted row; the code sets at most one at a time, and
	/// all false means nothing is chosen.
	/// </summary>
	bool menu;
	bool resume;
	bool restart;
	/// <summary>
	/// Only mouse movement sets this back to true, so later presses cycle through the rows without
	/// returning to it.
	/// </summary>
	bool neutral;
	bool CanGo;

	/// <summary>
	/// Waits two seconds, then plays the ending sound and raises lvlend, so the panel appears after
	/// a pause.
	/// </summary>
	IEnumerator ShowScore()
	{
		yield return new WaitForSeconds (2f);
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
		// Each new entry by "Player1" starts another ShowScore coroutine.
		if (col.gameObject.tag == "Player1") 
		{
			GlobalCont.control.lvl9finish = true;
			StartCoroutine (ShowScore ());
		}
	}

	void OnGUI ()
	{
		// Maps a virtual canvas of vW by vH onto the screen, so every Rect below is in virtual
		// units.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 
			(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));
		GUI.depth = -2000;
		GUI.skin.font = f;

		// While paused, shows the target times, the best time and the medal, but no menu.
		if (MenuGoTo.Pause) 
		{
			GUI.DrawTexture (new Rect (675f, 150f, 100f, 100f), tex, ScaleMode.ScaleToFit, true, 0F);
			GUI.Label (new Rect (825f, 175f, 300f, 100f), "00:35:00");

			GUI.DrawTexture (new Rect (675f, 350f, 100f, 100f), tex2, ScaleMode.ScaleToFit, true, 0F);
			GUI.Label (new Rect (825f, 375f, 300f, 100f), "00:45:00");

			GUI.DrawTexture (new Rect (675f, 550f, 100f, 100f), tex3, ScaleMode.ScaleToFit, true, 0F);
			GUI.Label (new Rect (825f, 575f, 300f, 100f), "__:__:__");
			GUI.Label (new Rect (1245f, 600f, 500f, 500f), GlobalCont.control.lvl9time);

			// Draws at the same Rect cover earlier ones, so if several flags were set tex would
			// show on top.
			if (GlobalCont.control.lvl9purple == true) 
			GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex3, ScaleMode.ScaleToFit, true, 0F);

			if (GlobalCont.control.lvl9green == true) 
			GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex2, ScaleMode.ScaleToFit, true, 0F);

			if (GlobalCont.control.lvl9blue == true) 
			GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex, ScaleMode.ScaleToFit, true, 0F);	
		}

		if (lvlend) {
			
			// Each box is drawn three times; with a translucent box style the layers darken the
			// backing.
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect (125, 130, 425, GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect (650, 0, 450, GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect (1150, 200, 400, 500), string.Empty);
			GUI.Box (new Rect (1150, 200, 400, 500), string.Empty);
			GUI.Box (new Rect (1150, 200, 400, 500), string.Empty);
			GUI.DrawTexture (new Rect (675f, 150f, 100f, 100f), tex, ScaleMode.ScaleToFit, true, 0F);
			GUI.Label (new Rect (825f, 175f, 300f, 100f), "00:35:00");

			GUI.DrawTexture (new Rect (675f, 350f, 100f, 100f), tex2, ScaleMode.ScaleToFit, true, 0F);
			GUI.Label (new Rect (825f, 375f, 300f, 100f), "00:45:00");

			GUI.DrawTexture (new Rect (675f, 550f, 100f, 100f), tex3, ScaleMode.ScaleToFit, true, 0F);
			GUI.Label (new Rect (825f, 575f, 300f, 100f), "__:__:__");
			GUI.Label (new Rect (1245f, 625f, 500f, 100f), GlobalCont.control.lvl9time);
			GUI.DrawTexture (new Rect (1150f, 600f, 400f, 100f), selectTex, ScaleMode.ScaleToFit, true, 0F);
				
			// The tint colours the icons and the textless buttons over them, and is reset to white
			// before the medal is drawn.
			GUI.color = new Color (0f, 0.6f, 1f, 1f);
			GUI.DrawTexture (new Rect (262f, 150f, 150f, 150f), unpause, ScaleMode.ScaleToFit, true, 0F);
			GUI.DrawTexture (new Rect (262f, 350f, 150f, 150f), menusymbol, ScaleMode.ScaleToFit, true, 0F);
			GUI.DrawTexture (new Rect (262f, 550f, 150f, 150f), restartsymbol, ScaleMode.ScaleToFit, true, 0F);

			if (GUI.Button (new Rect (165, 150, 350, 150), string.Empty)) 
			{
				SceneManager.LoadSceneAsync ("lvl7");
			}

			if (GUI.Button (new Rect (165, 350, 350, 150), string.Empty)) 
			{
				SceneManager.LoadSceneAsync ("playmenu");
			}

			if (GUI.Button (new Rect (165, 550, 350, 150), string.Empty)) 
			{
				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
			}

			GUI.color = Color.white;

			if (GlobalCont.control.lvl9purple == true) 
			GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex3, ScaleMode.ScaleToFit, true, 0F);
			if (GlobalCont.control.lvl9green == true) 
			GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex2, ScaleMode.ScaleToFit, true, 0F);
			if (GlobalCont.control.lvl9blue == true) 
			GUI.DrawTexture (new Rect (1200f, 250f, 300f, 300f), tex, ScaleMode.ScaleToFit, true, 0F);

			// Mouse movement clears show, so the highlight frame is hidden while the mouse is in
			// use.
			if (show == true) 
			{	
				if (resume == true) 
				{
					GUI.DrawTexture (new Rect (165f, 145f, 350f, 165f), selectTex, ScaleMode.ScaleToFit, true, 0F);
				}

				else if (menu == true) 
				{
					GUI.DrawTexture (new Rect (165f, 345f, 350f, 165f), selectTex, ScaleMode.ScaleToFit, true, 0F);
				}

				else if (restart == true) 
				{
					GUI.DrawTexture (new Rect (165f, 545f, 350f, 165f), selectTex, ScaleMode.ScaleToFit, true, 0F);
				}
			}
		}
	}

	void Update ()
	{
		float joyX = Input.GetAxis ("LeftJoyX");
		float joyY = Input.GetAxis ("LeftJoyY");	
		float mouseX = Input.GetAxis ("Mouse X");
		float mouseY = Input.GetAxis ("Mouse Y");

		if (lvlend) 
		{
			// Any mouse motion hides the highlight and resets the selection to neutral.
			if (mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0) 
			{
				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
			}
			else 
			{
				if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow)) 
				{
					show = true;
				}

				if (CanGo == true) 
				{
					// Down steps neutral, resume, menu, restart, then back to resume; each branch
					// clears CanGo, so the up block cannot also act this frame.
					if (joyY < 0 || Input.GetKeyDown (KeyCode.DownArrow)) 
					{
						if (neutral == true) 
						{
							resume = true;
							neutral = false;
							CanGo = false;
						}

						else if (resume == true) 
						{
							menu = true;
							resume = false;
							CanGo = false;
						}

						else if (menu == true) 
						{
							restart = true;
							menu = false;
							CanGo = false;
						}

						else if (restart == true) 
						{
							resume = true;
							restart = false;
							CanGo = false;
						}
					}
				}	


				if (CanGo == true) 
				{
					// Up steps resume, restart, menu, then back to resume; from neutral nothing
					// happens, so the first choice needs a down press.
					if (joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow)) 
					{
						if (resume == true) 
						{
							restart = true;
							resume = false;
							CanGo = false;
						}

						else if (restart == true) 
						{
							menu = true;
							restart = false;
							CanGo = false;
						}

						else if (menu == true) 
						{
							resume = true;
							menu = false;
							CanGo = false;
						}
					}
				}

				// The stick moves one step per push and rearms only when it is exactly centred.
				// Arrow keys leave joyY at 0, so they rearm in the same frame.
				if (joyY == 0f) 
				{
					CanGo = true;
				}
			}

			//unlocking
			if (Timer.timer < GlobalCont.control.lvl9best) 
			{
				GlobalCont.control.lvl9best = Timer.timer;
				GlobalCont.control.lvl9time = Timer.niceTime;
			}

			// Medals only improve. A timer of 40 fails the 45.009 test but falls in the green
			// band, so green is set and purple cleared, unless blue was already earned.
			if (Timer.timer > 45.009f) 
			{
				if ((GlobalCont.control.lvl9green == false)&&(GlobalCont.control.lvl9blue == false)) 
					GlobalCont.control.lvl9purple = true;
			}

			else if ((Timer.timer <= 45.009f)&&(Timer.timer > 35.009f)) 
			{
				if ((GlobalCont.control.lvl9green == false)&&(GlobalCont.control.lvl9blue == false)) 
				{
					GlobalCont.control.lvl9green = true;
					GlobalCont.control.lvl9purple = false;
				}
			}

			else if (Timer.timer <= 35.009f) 
			{
				GlobalCont.control.lvl9blue = true;
				GlobalCont.control.lvl9green = false;
				GlobalCont.control.lvl9purple = false;
			}	
		}
	}

	void LateUpdate ()
	{
		// The flags change only inside Update's lvlend branch, so before the results screen, or
		// with nothing highlighted, this press loads nothing.
		if (Input.GetButtonDown ("select") || Input.GetKeyDown (KeyCode.Return)) 
		{
			if (resume == true) 
				SceneManager.LoadSceneAsync ("lvl7");

			else if (menu == true) 
				SceneManager.LoadSceneAsync ("playmenu");
			
			else if (restart == true) 
				SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		}
	}
}
