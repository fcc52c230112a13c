/*
 * Runs the finish sequence for a level. When the Player1-tagged object enters this trigger, it
 * marks the lvl37 slot of the shared GlobalCont state as finished, and two seconds later it plays
 * the ending sound and opens an end panel. OnGUI draws that panel, and also a medal summary while
 * MenuGoTo.Pause is set. Update moves a highlight over the panel's three rows and records the best
 * time and medal. LateUpdate acts on the highlighted row, while mouse clicks on the buttons load
 * scenes directly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl38go : MonoBehaviour {


	public AudioSource ending;
	/// <summary>
	/// Stays false until ShowScore finishes; it gates the end panel in OnGUI and all navigation and
	/// scoring in Update.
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
	/// At most one of resume, menu and restart is true at a time; neutral means none is picked yet,
	/// so the first down step lands on resume.
	/// </summary>
	private bool neutral;
	/// <summary>
	/// Latch that allows one row step per stick push: each step clears it, and it is set again only
	/// when the vertical axis reads exactly zero.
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
		// Other colliders are ignored; the finish flag goes to GlobalCont's lvl37 slot.
		if ((col.gameObject.tag == "Player1"))
		{
			GlobalCont.control.lvl37finish = true;
			StartCoroutine(ShowScore());

		}
		

	}

	void OnGUI () 
	{
		// Maps the virtual vW by vH layout onto the real screen, so every Rect in this method is
		// in virtual units; a screen twice vW wide doubles each x and width.
		GUI.matrix = Matrix4x4.TRS(
			Vector3.zero,
			Quaternion.identity,
			new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));

		GUI.depth = -2000;
		GUI.skin.font = f;

		if (MenuGoTo.Pause == true)
		{
			GUI.DrawTexture(new Rect(675,150,100,100), tex, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,175,300,100), "02:20:00");
			GUI.DrawTexture(new Rect(675,350,100,100), tex2, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,375,300,100), "02:50:00");
			GUI.DrawTexture(new Rect(675,550,100,100), tex3, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,575,300,100), "__:__:__");
			GUI.Label(new Rect(1245,600,500,500), GlobalCont.control.lvl37time);
			// All three medal draws share one rect, so a later draw covers an earlier one; blue's
			// texture is drawn last.
			if (GlobalCont.control.lvl37purple == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex3, ScaleMode.ScaleToFit, true, 0);
			}
			if (GlobalCont.control.lvl37green == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex2, ScaleMode.ScaleToFit, true, 0);
			}
			if (GlobalCont.control.lvl37blue == true)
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
			GUI.Label(new Rect(825,175,300,100), "02:20:00");
			GUI.DrawTexture(new Rect(675,350,100,100), tex2, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,375,300,100), "02:50:00");
			GUI.DrawTexture(new Rect(675,550,100,100), tex3, ScaleMode.ScaleToFit, true, 0);
			GUI.Label(new Rect(825,575,300,100), "__:__:__");
			GUI.Label(new Rect(1245,625,500,100), GlobalCont.control.lvl37time);
			GUI.DrawTexture(new Rect(1150,600,400,100), selectTex, ScaleMode.ScaleToFit, true, 0);
			GUI.color = new Color (0.0F, 0.6F, 1.0F, 1.0F);
			GUI.DrawTexture(new Rect(262,150,150,150), unpause, ScaleMode.ScaleToFit, true, 0);
			GUI.DrawTexture(new Rect(262,350,150,150), menusymbol, ScaleMode.ScaleToFit, true, 0);
			GUI.DrawTexture(new Rect(262,550,150,150), restartsymbol, ScaleMode.ScaleToFit, true, 0);
			// A click loads a scene at once, without going through the resume, menu and restart
			// flags that LateUpdate reads.
			if (GUI.Button (new Rect (165, 150, 350, 150), string.Empty))
			{
				SceneManager.LoadSceneAsync("lvl38");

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
			if (GlobalCont.control.lvl37purple == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex3, ScaleMode.ScaleToFit, true, 0);
			}
			if (GlobalCont.control.lvl37green == true)
			{
				GUI.DrawTexture(new Rect(1200,250,300,300), tex2, ScaleMode.ScaleToFit, true, 0);
			}
			if (GlobalCont.control.lvl37blue == true)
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
			// Any mouse movement returns the selection to neutral and hides the highlight, so a
			// select press in LateUpdate does nothing until the stick or arrows pick a row again.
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
					// Down cycle: neutral goes to resume, then resume to menu, menu to restart,
					// and restart wraps back to resume.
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
					// Up runs the cycle backwards, resume to restart to menu to resume, and does
					// nothing from neutral; if a down step already ran this frame, CanGo is false
					// and this block is skipped.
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
				// Arrow keys leave joyY at zero, so with the keyboard alone the latch re-arms at
				// the end of the same frame; a held stick keeps it closed until released.
				if (joyY == 0)
				{
					CanGo = true;
				}
			}

		// This sits inside the lvlend check, so the best time is compared each frame only while
		// the panel is open; a lower Timer.timer replaces the stored best and its formatted text.
		if (Timer.timer < GlobalCont.control.lvl37best )
		{
                GlobalCont.control.lvl37best = Timer.timer;
                GlobalCont.control.lvl37time = Timer.niceTime;
		}

        // Medals only upgrade: purple is set only if no better medal is held, green clears purple,
        // and blue clears both. For example a time of 155 falls in the middle band and sets green,
        // unless blue is already true, in which case nothing changes.
        if (Timer.timer > 170.009f)
        {
            if (GlobalCont.control.lvl37green == false && GlobalCont.control.lvl37blue == false)
            {
                GlobalCont.control.lvl37purple= true;
            }
        }
        else if (Timer.timer <= 170.009f && Timer.timer > 140.009f)
        {
            if (GlobalCont.control.lvl37green == false && GlobalCont.control.lvl37blue == false)
            {

                GlobalCont.control.lvl37green = true;
                GlobalCont.control.lvl37purple = false;
            }
        }
        else if (Timer.timer <= 140.009f)
        {

            GlobalCont.control.lvl37blue = true;
            GlobalCont.control.lvl37green = false;
            GlobalCont.control.lvl37purple = false;
        }

    }
	}

	void LateUpdate () 
	{

		// Runs every frame, but the row flags are set only inside Update's lvlend block, so select
		// or Return has no effect before the panel opens.
		if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
		{
			if (resume == true)
			{
				SceneManager.LoadSceneAsync("lvl38");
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
