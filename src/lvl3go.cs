/*
 * Runs the end-of-level screen for a trigger zone. When the object tagged "Player1" enters, it
 * sets the finish flag on the shared GlobalCont.control, waits two seconds, plays the ending sound
 * and sets lvlend. While lvlend is set, Update moves a three-item menu selection with the stick,
 * the arrow keys or the mouse, keeps the best time and awards a medal from Timer.timer. OnGUI
 * draws the panels, the buttons and the highlight from the same flags. LateUpdate loads the chosen
 * scene when select or Return is pressed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl3go : MonoBehaviour {

	public AudioSource ending;

	public Texture tex, tex2, tex3, unpause, menusymbol, restartsymbol, selectTex;

	public Font f;

	/// <summary>
	/// Stays false until ShowScore finishes; every result panel and all menu input in Update depend
	/// on it.
	/// </summary>
	bool lvlend;
	bool show;
	/// <summary>
	/// resume, menu and restart form the selection; Update sets at most one of them true at a time,
	/// and neutral means none is chosen yet.
	/// </summary>
	bool menu;
	bool resume;
	bool restart;
	bool neutral;
	/// <summary>
	/// Lets the stick move the selection only one step per push; set false after each step and back
	/// to true once joyY returns to 0.
	/// </summary>
	bool CanGo;

	/// <summary>
	/// Started from OnTriggerEnter; the two-second wait delays both the ending sound and the result
	/// screen.
	/// </summary>
	IEnumerator ShowScore()
	{
		yield return new WaitForSeconds (2.000f);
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
		// Only the object tagged "Player1" ends the level; other colliders are ignored.
		if (col.gameObject.tag == "Player1") 
		{
			GlobalCont.control.lvl4finish = true;
			StartCoroutine (ShowScore ());
		}
	}
	void OnGUI()
	{
		// Scales every GUI rect below from the virtual vW by vH layout to the real screen size, so
		// the hard-coded coordinates fit any resolution.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1.0f));
		GUI.depth = -2000;

		GUI.skin.font = f;

		// While the game is paused, shows the two target times, the current best time and the
		// earned medal.
		if(MenuGoTo.Pause)
		{
			GUI.DrawTexture(new Rect(675f,150f,100f,100f),tex);
			GUI.Label(new Rect(825f,175f,300f,100f),"00:20:00");
			
			GUI.DrawTexture(new Rect(675f,350f,100f,100f),tex2);
			GUI.Label(new Rect(825f,375f,300f,100f),"00:30:00");

			GUI.DrawTexture(new Rect(675f,550f,100f,100f),tex3);
			GUI.Label(new Rect(825f,575f,300f,100f),"__:__:__");
			GUI.Label(new Rect(1245f,600f,500f,500f),GlobalCont.control.lvl4time);

			// All three medals share one rect, so the one drawn last wins; blue covers green,
			// which covers purple.
			if(GlobalCont.control.lvl4purple)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex3);
			}
			if(GlobalCont.control.lvl4green)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex2);
			}
			if(GlobalCont.control.lvl4blue)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex);
			}
		}

		if(lvlend == true)
		{
			// Each box is drawn three times at the same rect, layering the skin's box background.
			GUI.Box (new Rect(125,130,425,GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect(125,130,425,GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect(125,130,425,GlobalCont.control.vH), string.Empty);


			GUI.Box (new Rect(650,0,450,GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect(650,0,450,GlobalCont.control.vH), string.Empty);
			GUI.Box (new Rect(650,0,450,GlobalCont.control.vH), string.Empty);

			GUI.Box (new Rect(1150,200,400,500), string.Empty);
			GUI.Box (new Rect(1150,200,400,500), string.Empty);
			GUI.Box (new Rect(1150,200,400,500), string.Empty);


			GUI.DrawTexture(new Rect(675f,150f,100f,100f),tex);
			GUI.Label(new Rect(825f,175f,300f,100f),"00:20:00");

			GUI.DrawTexture(new Rect(675f,350f,100f,100f),tex2);
			GUI.Label(new Rect(825f,375f,300f,100f),"00:30:00");

			GUI.DrawTexture(new Rect(675f,550f,100f,100f),tex3);
			GUI.Label(new Rect(825f,575f,300f,100f),"__:__:__");
			GUI.Label(new Rect(1245f,625f,500f,100f),GlobalCont.control.lvl4time);

			GUI.DrawTexture(new Rect(1150f,600f,400f,100f),selectTex);

			// The blue tint applies to the icons and buttons below, then is reset to white so the
			// medals keep their own colours.
			GUI.color = new Color(0.0f, 0.6f, 1.0f, 1.0f);

			GUI.DrawTexture(new Rect(262f,150f,150f,150f),unpause);
			GUI.DrawTexture(new Rect(262f,350f,150f,150f),menusymbol);
			GUI.DrawTexture(new Rect(262f,550f,150f,150f),restartsymbol);

			// The buttons have no label and sit behind the icons drawn above; the third reloads
			// the active scene by build index.
			if(GUI.Button(new Rect(165f,150f,350f,150f),string.Empty))
			{
				SceneManager.LoadSceneAsync("lvl3");
			}
			if(GUI.Button(new Rect(165f,350f,350f,150f),string.Empty))
			{
				SceneManager.LoadSceneAsync("playmenu");
			}
			if(GUI.Button(new Rect(165f,550f,350f,150f),string.Empty))
			{
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}

			GUI.color = Color.white;

			if(GlobalCont.control.lvl4purple)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex3);
			}
			if(GlobalCont.control.lvl4green)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex2);
			}
			if(GlobalCont.control.lvl4blue)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex);
			}

			// The highlight appears only after stick or arrow input has set show, and is drawn a
			// little larger than the chosen button.
			if(show == true)
			{
				if(resume == true)
				{
					GUI.DrawTexture(new Rect(165f,145f,350f,165f),selectTex);
				}
				else if(menu == true)
				{
					GUI.DrawTexture(new Rect(165f,345f,350f,165f),selectTex);
				}
				else if(restart == true)
				{
					GUI.DrawTexture(new Rect(165f,545f,350f,165f),selectTex);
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

		if(lvlend)
		{

			// Any mouse movement hides the highlight and clears the selection, so the mouse
			// buttons in OnGUI take over.
			if((mouseX < 0 || mouseY < 0) || (mouseX > 0 || mouseY > 0))
			{
				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
			}
			else 
			{
				if(joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow) )
				{
					show = true;
				}

				// A Down step moves neutral to resume, resume to menu, menu to restart and restart
				// back to resume.
				if(CanGo == true)
				{
					if(joyY < 0 || Input.GetKeyDown (KeyCode.DownArrow))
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
				if(CanGo == true)
				{
					// Up cycles resume to restart to menu to resume; from neutral Up does nothing,
					// because no branch handles it.
					if(joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow))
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
				// Arrow keys leave joyY at 0, so CanGo is re-armed in the same frame and each key
				// press moves one step.
				if(joyY == 0)
				{
					CanGo = true;
				}
			}
			
			// Runs every frame after the level ends; it keeps the lowest time and its formatted
			// text.
			if(Timer.timer < GlobalCont.control.lvl4best)
			{
				GlobalCont.control.lvl4best = Timer.timer;
				GlobalCont.control.lvl4time = Timer.niceTime;
			}

			// With a time of 25, the second branch gives green; with 15, the last branch gives
			// blue. Purple and green are only set when no better medal is held.
			if(Timer.timer > 30.009f)
			{
				if(GlobalCont.control.lvl4green == false && GlobalCont.control.lvl4blue == false)
				{GlobalCont.control.lvl4purple = true;}
			}
			else if (Timer.timer <= 30.009f && Timer.timer > 20.009f)
			{
				if(GlobalCont.control.lvl4green == false && GlobalCont.control.lvl4blue == false)
				{GlobalCont.control.lvl4green = true; GlobalCont.control.lvl4purple = false;}
			}
			else if(Timer.timer <= 20.009f)
			{
				// Blue is set whatever was held before and clears the other two medals.
				GlobalCont.control.lvl4blue = true;
				GlobalCont.control.lvl4green = false;
				GlobalCont.control.lvl4purple = false;
			}

		}
	}
	void LateUpdate()
	{
		// The flags are only set inside the lvlend branch of Update, so before the level ends this
		// press loads nothing.
		if (Input.GetButtonDown("select") || Input.GetKeyDown (KeyCode.Return))
		{
			if(resume == true)
			{
				SceneManager.LoadSceneAsync("lvl3");
			}
			else if (menu == true)
			{
				SceneManager.LoadSceneAsync("playmenu");
			}
			else if (restart == true)
			{
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
		}
	}
}
