/*
 * Handles the finish of another level in the same way, writing to the lvl38 slot of GlobalCont. A
 * Player1 trigger sets the finish flag and starts a two-second delay, after which the ending sound
 * plays and the end panel opens. OnGUI draws the panel and the pause summary. Update drives
 * highlight navigation and stores the best time and medal. LateUpdate and the panel buttons load
 * either the lvl39 scene or playmenu, or reload the active scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl39go : MonoBehaviour {


	public AudioSource ending;
	/// <summary>
	/// Becomes true only at the end of ShowScore; before that OnGUI draws no panel and Update skips
	/// navigation and scoring.
	/// </summary>
	private bool lvlend;
	public Texture tex;
	public Texture tex2;
	public Texture tex3;
	public Texture unpause;
	public Texture menusymbol;
	public Texture restartsymbol;
	public Texture selectTex;


	private bool show;
	private bool menu;
	private bool resume;
	private bool restart;
	/// <summary>
	/// Starts true, so the first down press selects resume; it becomes true again whenever the
	/// mouse moves.
	/// </summary>
	private bool neutral;
	/// <summary>
	/// One step per stick push: every row change clears this, and only a vertical axis reading of
	/// exactly zero sets it again.
	/// </summary>
	private bool CanGo;
	public Font f;


	private IEnumerator ShowScore ()
	{
		yield return new WaitForSeconds(2);

		ending.Play();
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
		// Only the Player1-tagged object triggers the finish; the flag set is lvl38finish.
		if ((col.gameObject.tag == "Player1"))
		{
			GlobalCont.control.lvl38finish = true;
			StartCoroutine(ShowScore());

		}
		

	}

	void OnGUI () 
	{
		// Scales from the virtual vW by vH canvas to the screen; with a screen half as tall as vH,
		// a 100-unit rect becomes 50 pixels high.
		GUI.matrix = Matrix4x4.TRS(
			Vector3.zero,
			Quaternion.identity,
			new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));

		GUI.depth = -2000;
		GUI.skin.font = f;

		if (MenuGoTo.Pause == true)
		{
			GUI.DrawTexture(new Rect(675,150,100,100), tex, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,175,300,100), "03:20:00");
			GUI.DrawTexture(new Rect(675,350,100,100), tex2, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,375,300,100), "03:50:00");
			GUI.DrawTexture(new Rect(675,550,100,100), tex3, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,575,300,100), "__:__:__");
			GUI.Label(new Rect(1245,600,500,500), GlobalCont.control.lvl38time);
			// These draws overlap in one rect, so when several medal flags are set the last one
			// drawn, blue's tex, is what shows.
			if (GlobalCont.control.lvl38purple == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex3, ScaleMode.ScaleToFit, true, 0);
			}
			if (GlobalCont.control.lvl38green == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex2, ScaleMode.ScaleToFit, true, 0);
			}
			if (GlobalCont.control.lvl38blue == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex, ScaleMode.ScaleToFit, true, 0);
			}
		}

		if (lvlend == true)
		{
			GUI.Box(new Rect(125,130,425,GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(125,130,425,GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(125,130,425,GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(650,0,450,GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(650,0,450,GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(650,0,450,GlobalCont.control.vH), string.Empty);
			GUI.Box(new Rect(1150,200,400,500), string.Empty);
			GUI.Box(new Rect(1150,200,400,500), string.Empty);
			GUI.Box(new Rect(1150,200,400,500), string.Empty);


			GUI.DrawTexture(new Rect(675,150,100,100), tex, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,175,300,100), "03:20:00");
			GUI.DrawTexture(new Rect(675,350,100,100), tex2, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,375,300,100), "03:50:00");
			GUI.DrawTexture(new Rect(675,550,100,100), tex3, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,575,300,100), "__:__:__");
			GUI.Label(new Rect(1245,625,500,100), GlobalCont.control.lvl38time);
			GUI.DrawTexture(new Rect(1150,600,400,100), selectTex, ScaleMode.ScaleToFit, true, 0);
			// The blue tint covers the row icons and the three buttons until the colour is set
			// back to white for the medal textures.
			GUI.color = new Color (0.0F, 0.6F, 1.0F, 1.0F);
			GUI.DrawTexture(new Rect(262,150,150,150), unpause, ScaleMode.ScaleToFit, true, 0);
			GUI.DrawTexture(new Rect(262,350,150,150), menusymbol, ScaleMode.ScaleToFit, true, 0);
			GUI.DrawTexture(new Rect(262,550,150,150), restartsymbol, ScaleMode.ScaleToFit, true, 0);
			// A mouse click loads the scene directly; the flag-driven path in LateUpdate is for
			// stick and keyboard.
			if (GUI.Button (new Rect (165, 150, 350, 150), string.Empty))
			{
				SceneManager.LoadSceneAsync("lvl39");

			}
			if (GUI.Button (new Rect (165, 350, 350, 150), string.Empty))
			{
				SceneManager.LoadSceneAsync("playmenu");
			}
			if (GUI.Button (new Rect (165, 550, 350, 150), string.Empty))
			{
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);

			}
			GUI.color = Color.white;
			if (GlobalCont.control.lvl38purple == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex3, ScaleMode.ScaleToFit, true, 0);
			}
			if (GlobalCont.control.lvl38green == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex2, ScaleMode.ScaleToFit, true, 0);
			}
			if (GlobalCont.control.lvl38blue == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex, ScaleMode.ScaleToFit, true, 0);
			}
			if (show == true)
			{
				if (resume == true)
				{
					GUI.DrawTexture(new Rect(165,145,350,165), selectTex, ScaleMode.ScaleToFit, true, 0);
				}
				else if (menu == true)
				{
					GUI.DrawTexture(new Rect(165,345,350,165), selectTex, ScaleMode.ScaleToFit, true, 0);
				}
				else if (restart == true)
				{
					GUI.DrawTexture(new Rect(165,545,350,165), selectTex, ScaleMode.ScaleToFit, true, 0);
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

		if (lvlend == true)
		{
			// Mouse movement clears every row flag and hides the highlight, handing the panel back
			// to mouse clicks.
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
				if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
				{
					show = true;
				}
				if (CanGo == true)
				{
					// Downward input walks neutral to resume to menu to restart and then wraps to
					// resume.
					if (joyY < 0 || Input.GetKeyDown(KeyCode.DownArrow))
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
					// The upward walk is resume to restart to menu to resume; neutral has no up
					// branch, so the first step from neutral must be downward.
					if (joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow))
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
				// The latch opens only when the stick is centred, so holding the stick down moves
				// one row, not one per frame.
				if (joyY == 0)
				{
					CanGo = true;
				}
			}

		// Runs only while the panel is open; whenever Timer.timer is lower than the stored best,
		// both the number and its formatted string are replaced.
		if (Timer.timer < GlobalCont.control.lvl38best )
		{
                GlobalCont.control.lvl38best = Timer.timer;
                GlobalCont.control.lvl38time = Timer.niceTime;
		}

		// Bands: above 230.009 purple, from 200.009 up to 230.009 green, and 200.009 or lower
		// blue. A time of 215 sets green and clears purple, but only if green and blue were both
		// false, so an earned blue is never lowered.
		if (Timer.timer > 230.009f)
		{
			if (GlobalCont.control.lvl38green == false && GlobalCont.control.lvl38blue == false)
			{
				GlobalCont.control.lvl38purple = true;
			}
		}  else if (Timer.timer <= 230.009f && Timer.timer > 200.009f)
		{
			if (GlobalCont.control.lvl38green == false && GlobalCont.control.lvl38blue == false)
			{

				GlobalCont.control.lvl38green = true;
				GlobalCont.control.lvl38purple = false;
			}
		}else if (Timer.timer <= 200.009f)
		{

			GlobalCont.control.lvl38blue = true;
			GlobalCont.control.lvl38green = false;
			GlobalCont.control.lvl38purple = false;
		}

    }
	}

	void LateUpdate () 
	{

		// Acts only on the flag Update set; with all row flags false, as at start or after mouse
		// movement, the press does nothing.
		if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
		{
			if (resume == true)
			{
				SceneManager.LoadSceneAsync("lvl39");
	    	}
	        else if (menu == true)
			{
				SceneManager.LoadSceneAsync("playmenu");
	    	}
	        else if (restart == true)
			{
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	    	}
    	}

	}
}
