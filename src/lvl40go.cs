/*
 * Shows the finish screen for a level whose trigger zone ends the run. Entering as "Player1" sets
 * lvl39finish on GlobalCont.control and starts a two-second coroutine that plays the ending sound
 * and sets lvlend. After that, Update turns stick, arrow and mouse input into a selection among
 * three flags and writes the best time and medal back to the shared controller. OnGUI draws the
 * result panels and menu from those values, and LateUpdate acts on the selection when select or
 * Return is pressed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl40go : MonoBehaviour {
	
	public AudioSource ending;
	
	public Texture tex, tex2, tex3, unpause, menusymbol, restartsymbol, selectTex;
	
	public Font f;
	
	/// <summary>
	/// Gates the result screen and all menu input; set only by ShowScore.
	/// </summary>
	bool lvlend;
	bool show;
	bool menu;
	/// <summary>
	/// Exactly one of resume, menu and restart is true once a choice is made; neutral means none
	/// has been made.
	/// </summary>
	bool resume;
	bool restart;
	bool neutral;
	/// <summary>
	/// Blocks further stick steps until the stick is centred again.
	/// </summary>
	bool CanGo;
	
	/// <summary>
	/// The two-second wait runs before the sound and before lvlend turns the screen on.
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
		if (col.gameObject.tag == "Player1") 
		{
			GlobalCont.control.lvl39finish = true;
			StartCoroutine (ShowScore ());
		}
	}
	void OnGUI()
	{
		// Maps the virtual vW by vH layout onto the actual screen so the fixed rects below scale
		// with resolution.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1.0f));
		GUI.depth = -2000;
		
		GUI.skin.font = f;
		
		// Pause view: the two target times, the best time text and the medal earned so far.
		if(MenuGoTo.Pause)
		{
			GUI.DrawTexture(new Rect(675f,150f,100f,100f),tex);
			GUI.Label(new Rect(825f,175f,300f,100f),"02:25:00");
			
			GUI.DrawTexture(new Rect(675f,350f,100f,100f),tex2);
			GUI.Label(new Rect(825f,375f,300f,100f),"03:00:00");
			
			GUI.DrawTexture(new Rect(675f,550f,100f,100f),tex3);
			GUI.Label(new Rect(825f,575f,300f,100f),"__:__:__");
			GUI.Label(new Rect(1245f,600f,500f,500f),GlobalCont.control.lvl39time);
			
			// The medal rects overlap; drawing order makes blue show over green and green over
			// purple.
			if(GlobalCont.control.lvl39purple)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex3);
			}
			if(GlobalCont.control.lvl39green)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex2);
			}
			if(GlobalCont.control.lvl39blue)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex);
			}
		}
		
		if(lvlend == true)
		{
			// Drawing each box three times at the same place layers its background.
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
			GUI.Label(new Rect(825f,175f,300f,100f),"02:25:00");
			
			GUI.DrawTexture(new Rect(675f,350f,100f,100f),tex2);
			GUI.Label(new Rect(825f,375f,300f,100f),"03:00:00");
			
			GUI.DrawTexture(new Rect(675f,550f,100f,100f),tex3);
			GUI.Label(new Rect(825f,575f,300f,100f),"__:__:__");
			GUI.Label(new Rect(1245f,625f,500f,100f),GlobalCont.control.lvl39time);
			
			GUI.DrawTexture(new Rect(1150f,600f,400f,100f),selectTex);
			
			// Tint for the icons and buttons only; reset to white before the medals are drawn.
			GUI.color = new Color(0.0f, 0.6f, 1.0f, 1.0f);
			
			GUI.DrawTexture(new Rect(262f,150f,150f,150f),unpause);
			GUI.DrawTexture(new Rect(262f,350f,150f,150f),menusymbol);
			GUI.DrawTexture(new Rect(262f,550f,150f,150f),restartsymbol);
			
			// The first button loads "lvl40" by name; the third reloads whatever scene is active.
			if(GUI.Button(new Rect(165f,150f,350f,150f),string.Empty))
			{
				SceneManager.LoadSceneAsync("lvl40");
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
			
			if(GlobalCont.control.lvl39purple)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex3);
			}
			if(GlobalCont.control.lvl39green)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex2);
			}
			if(GlobalCont.control.lvl39blue)
			{
				GUI.DrawTexture(new Rect(1200f,250f,300f,300f),tex);
			}
			
			// Set only by stick or arrow input, so mouse users see no highlight.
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
			
			// A nonzero mouse delta on either axis resets to neutral with nothing highlighted.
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
				
				// Down from neutral picks resume; after that it steps resume, menu, restart, then
				// wraps to resume.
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
					// Up steps resume, restart, menu, then back to resume, and has no effect while
					// neutral.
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
				// Key presses leave joyY at 0, so CanGo is restored at once and each press counts.
				if(joyY == 0)
				{
					CanGo = true;
				}
			}
			
			// Keeps the lowest time seen and its display string; checked every frame while lvlend
			// is set.
			if(Timer.timer < GlobalCont.control.lvl39best)
			{
				GlobalCont.control.lvl39best = Timer.timer;
				GlobalCont.control.lvl39time = Timer.niceTime;
			}
			
			// A time of 200 takes the first branch and gives purple only if no medal is held; 160
			// gives green the same way; 140 gives blue.
			if(Timer.timer > 180.009f)
			{
				if(GlobalCont.control.lvl39green == false && GlobalCont.control.lvl39blue == false)
				{GlobalCont.control.lvl39purple = true;}
			}
			else if (Timer.timer <= 180.009f && Timer.timer > 145.009f)
			{
				if(GlobalCont.control.lvl39green == false && GlobalCont.control.lvl39blue == false)
				{GlobalCont.control.lvl39green = true; GlobalCont.control.lvl39purple = false;}
			}
			else if(Timer.timer <= 145.009f)
			{
				// Blue always wins and clears green and purple.
				GlobalCont.control.lvl39blue = true;
				GlobalCont.control.lvl39green = false;
				GlobalCont.control.lvl39purple = false;
			}
			
		}
	}
	void LateUpdate()
	{
		// Before the level ends no selection flag is set, so this does nothing until then.
		if (Input.GetButtonDown("select") || Input.GetKeyDown (KeyCode.Return))
		{
			if(resume == true)
			{
				SceneManager.LoadSceneAsync("lvl40");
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
