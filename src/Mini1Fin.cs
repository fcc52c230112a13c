/*
 * Runs the pause and end-of-level score panels for the level stored in GlobalCont.control's mini1
 * fields. A collider tagged Player1 entering the trigger sets mini1finish at once, and two seconds
 * later the ending sound plays and lvlend turns on. After that, Update moves one selection among
 * resume, menu and restart from joystick, arrow and mouse input, and each frame records the best
 * time and medal from Timer.timer. OnGUI draws from these shared flags, and LateUpdate loads
 * mini2, playmenu or the current scene when select or Return is pressed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mini1Fin : MonoBehaviour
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
	bool lvlend;
	/// <summary>
	/// At most one of resume, menu and restart is true; neutral means none is chosen yet, show
	/// gates the highlight, and CanGo lets one joystick push move only one row.
	/// </summary>
	bool show, menu, resume, restart, neutral, CanGo;


	IEnumerator ShowScore()
	{
		// Every Player1 entry starts another of these, so the panel and sound appear two seconds
		// after the first entry.
		yield return new WaitForSeconds(2f);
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

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player1")
		{
			GlobalCont.control.mini1finish = true;
			StartCoroutine(ShowScore());
		}
	}

	void OnGUI()
	{
		// Scales every rect by screen size over vW and vH, so the coordinates below are in that
		// virtual layout rather than pixels.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));
		GUI.depth = -2000;
		GUI.skin.font = f;

		if (MenuGoTo.Pause == true)
		{
			GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true);			//shows icon of what medal needs to be acquired for this level
			GUI.Label(new Rect(825, 175, 300, 100), "00:22:00");									//shows time needed to be accquired for this level

			GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(825, 375, 300, 100), "00:25:00");

			GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

			GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.mini1time);				//writes the medal's achieved time 

			// The three medals share one rect and are drawn purple, green, blue, so the best held
			// medal ends up on top.
			if (GlobalCont.control.mini1purple == true) 							
			{
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true);
			}
			if (GlobalCont.control.mini1green == true) 
			{
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true);
			}
			if (GlobalCont.control.mini1blue == true) 
			{
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true);
			}
			
		}
		if (lvlend == true)
		{
			// Each box is drawn three times at the same rect, stacking its background.
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
			GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");

			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
			GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");

			GUI.Box(new Rect(1150, 200, 400, 500), "");
			GUI.Box(new Rect(1150, 200, 400, 500), "");
			GUI.Box(new Rect(1150, 200, 400, 500), "");


			GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(825, 175, 300, 100), "00:22:00");

			GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(825, 375, 300, 100), "00:25:00");

			GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

			GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.mini1time);

			GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.ScaleToFit, true);

			// The tint covers the three icons and the invisible mouse buttons; after the reset to
			// white, the medal and highlight below draw untinted.
			GUI.color = new Color(0, 0.6f, 1);
			GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause, ScaleMode.ScaleToFit, true);
			GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol, ScaleMode.ScaleToFit, true);
			GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol, ScaleMode.ScaleToFit, true);

			if (GUI.Button(new Rect(165, 150, 350, 150), ""))		//buttons go to next level
			{
				SceneManager.LoadSceneAsync ("mini2");
			}
			if (GUI.Button(new Rect(165, 350, 350, 150), "")) 	//buttons go to menu
			{
				SceneManager.LoadSceneAsync ("playmenu");
			}
			if (GUI.Button(new Rect(165, 550, 350, 150), "")) //buttons restart level
			{
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}
			GUI.color = Color.white;


			if (GlobalCont.control.mini1purple == true) 								//the better medal is drawn over the lesser ones so that the user only sees one medal. 
			{
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true);
			}
			if (GlobalCont.control.mini1green == true) 
			{
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true);
			}
			if (GlobalCont.control.mini1blue == true) 
			{
				GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true);
			}

			// Each highlight rect starts 5 units above its button and is 15 taller.
			if (show == true)		//highlight of the current selection
			{
				if (resume == true)
				{
					GUI.DrawTexture(new Rect(165, 145, 350, 165), selectTex, ScaleMode.ScaleToFit, true);
				}
				else if (menu == true)
				{
					GUI.DrawTexture(new Rect(165, 345, 350, 165), selectTex, ScaleMode.ScaleToFit, true);
				}
				else if (restart == true)
				{
					GUI.DrawTexture(new Rect(165, 545, 350, 165), selectTex, ScaleMode.ScaleToFit, true);
				}
			}
		}
	}

	void Update()
	{
		float joyX = Input.GetAxis("LeftJoyX");
		float joyY = Input.GetAxis("LeftJoyY");
		float mouseX = Input.GetAxis("Mouse X");
		float mouseY = Input.GetAxis("Mouse Y");


		if (lvlend == true) //allows for the final panel to be highlighted/colored
		{
			// Any mouse movement clears the selection back to neutral, so Enter in LateUpdate does
			// nothing until a down input picks a row again.
			if (mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0)	//if the player is using the mouse, stop highlight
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

				// Down steps neutral to resume, resume to menu, menu to restart and restart back
				// to resume; clearing CanGo also skips the up block in this same frame.
				if (CanGo == true) 
				{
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
				// Up steps resume to restart, restart to menu and menu to resume; from neutral it
				// does nothing, so the first pick always comes from a down input.
				if (CanGo == true) 
				{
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
				// Another step needs joyY back at exactly zero; arrow keys leave a resting stick
				// at zero, so each key press moves one row.
				if (joyY == 0) 
				{
					CanGo = true;
				}
			}


			// Runs every frame while lvlend is true, so mini1best only falls and mini1time holds
			// the formatted text of that best.
			if (Timer.timer < GlobalCont.control.mini1best)          //saves the best time to be accessed in main menu 
			{
				GlobalCont.control.mini1best = Timer.timer;
				GlobalCont.control.mini1time = Timer.niceTime;
			}

			// Medals never drop: purple is set only when neither green nor blue is held, green
			// likewise, and blue clears both others. For example, 23.5 with no medal sets green,
			// and a later 21 sets blue and clears green.
			if (Timer.timer > 25.009f)                              //global control mini1green/mini1blue
			{
				if (GlobalCont.control.mini1green == false && GlobalCont.control.mini1blue == false)
				{
					GlobalCont.control.mini1purple = true; 
				}

			}
			else if (Timer.timer <= 25.009f && Timer.timer > 22.009f)
			{
				if (GlobalCont.control.mini1green == false && GlobalCont.control.mini1blue == false )
				{
					GlobalCont.control.mini1green = true;
					GlobalCont.control.mini1purple = false;
				}
			}
			else if (Timer.timer <= 22.009f)
			{
				GlobalCont.control.mini1blue = true;
				GlobalCont.control.mini1green = false;
				GlobalCont.control.mini1purple = false;

			}
		}
	}

	void LateUpdate()
	{
		// The flags read here change only while lvlend is true, so this acts only after the end
		// panel appears; restart reloads the active scene by build index.
		if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
		{
			if (resume == true) 
			{
				SceneManager.LoadSceneAsync ("mini2");
			}
			else if (menu == true) 
			{
				SceneManager.LoadSceneAsync ("playmenu");
			}
			else if (restart == true) 
			{
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}
		}
	}
}
