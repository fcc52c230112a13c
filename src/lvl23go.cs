/*
 * Runs the end-of-level score screen for the stage whose results go into the lvl22 fields of the
 * shared GlobalCont.control. An object tagged Player1 entering this trigger sets the finish flag
 * and starts ShowScore. Two seconds later the ending sound plays and lvlend opens the panel. From
 * then on Update drives the highlighted choice and saves the best time and medal, OnGUI draws
 * results and buttons, and LateUpdate loads the chosen scene when select or Return is pressed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl23go : MonoBehaviour {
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
	/// Written only by ShowScore; OnGUI and Update do nothing panel-related until it becomes true.
	/// </summary>
	private bool lvlend;
	
	/// <summary>
	/// Controls whether the highlight frame is drawn; stick or arrow input sets it and mouse motion
	/// clears it.
	/// </summary>
	private bool show;
	/// <summary>
	/// Of menu, resume and restart, at most one is set by Update's steps; resume loads the next
	/// level and restart reloads this scene.
	/// </summary>
	private bool menu;
	private bool resume;
	private bool restart;
	
	/// <summary>
	/// Marks the state with no highlight; only a downward step leaves it.
	/// </summary>
	private bool neutral;
	
	/// <summary>
	/// A stick latch so a held push moves the highlight once; it is re-armed when the vertical axis
	/// is exactly zero.
	/// </summary>
	private bool CanGo;
	
	/// <summary>
	/// Waiting two seconds lets the finish moment play before the sound and panel appear.
	/// </summary>
	IEnumerator ShowScore(){
		yield return new WaitForSeconds(2);
		ending.Play();
		lvlend = true;
			
	}
	
	void Start(){
		show = false;
		
		resume = false;
		menu = false;
		restart = false;
		neutral = true;
		
		CanGo = true;
		
		lvlend = false;
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player1"){
			GlobalCont.control.lvl22finish = true;
			StartCoroutine(ShowScore());
		}
	}
	
	void OnGUI(){
		// Maps the fixed virtual layout of vW by vH onto the actual screen resolution.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,
			new Vector3(Screen.width/GlobalCont.control.vW, Screen.height/GlobalCont.control.vH, 1));
		GUI.depth = -2000;
		GUI.skin.font = f;
		
		// The pause view repeats the target times, the best time text and the current medal from
		// GlobalCont.control.
		if(MenuGoTo.Pause){
			GUI.DrawTexture(new Rect(675,150,100,100),tex,ScaleMode.ScaleToFit, true,0);
			GUI.Label(new Rect(825,175,300,100),"01:35:00");
			
			GUI.DrawTexture(new Rect(675,350,100,100),tex2,ScaleMode.ScaleToFit, true,0);
			GUI.Label(new Rect(825,375,300,100),"01:55:00");
			
			GUI.DrawTexture(new Rect(675,550,100,100),tex3,ScaleMode.ScaleToFit, true,0);
			GUI.Label(new Rect(825,575,300,100),"__:__:__");
			
			GUI.Label(new Rect(1245,600,500,500),GlobalCont.control.lvl22time);
			// Every medal texture is drawn at one rect, so the set flag chooses which appears.
			if(GlobalCont.control.lvl22purple)
				GUI.DrawTexture(new Rect(1200,250,300,300),tex3,ScaleMode.ScaleToFit, true,0);
			if(GlobalCont.control.lvl22green)
				GUI.DrawTexture(new Rect(1200,250,300,300),tex2,ScaleMode.ScaleToFit, true,0);
			if(GlobalCont.control.lvl22blue)
				GUI.DrawTexture(new Rect(1200,250,300,300),tex,ScaleMode.ScaleToFit, true,0);
		}
		if(lvlend){
			GUI.Box(new Rect(125,130,425,GlobalCont.control.vH),string.Empty);
			GUI.Box(new Rect(125,130,425,GlobalCont.control.vH),string.Empty);
			GUI.Box(new Rect(125,130,425,GlobalCont.control.vH),string.Empty);
			
			GUI.Box(new Rect(650,0,450,GlobalCont.control.vH),string.Empty);
			GUI.Box(new Rect(650,0,450,GlobalCont.control.vH),string.Empty);
			GUI.Box(new Rect(650,0,450,GlobalCont.control.vH),string.Empty);
			
			GUI.Box(new Rect(1150,200,400,500),string.Empty);
			GUI.Box(new Rect(1150,200,400,500),string.Empty);
			GUI.Box(new Rect(1150,200,400,500),string.Empty);
			
			GUI.DrawTexture(new Rect(675,150,100,100),tex,ScaleMode.ScaleToFit, true,0);
			GUI.Label(new Rect(825,175,300,100),"01:35:00");
			
			GUI.DrawTexture(new Rect(675,350,100,100),tex2,ScaleMode.ScaleToFit, true,0);
			GUI.Label(new Rect(825,375,300,100),"01:55:00");
			
			GUI.DrawTexture(new Rect(675,550,100,100),tex3,ScaleMode.ScaleToFit, true,0);
			GUI.Label(new Rect(825,575,300,100),"__:__:__");
			
			GUI.Label(new Rect(1245,625,500,100),GlobalCont.control.lvl22time);
			
			GUI.DrawTexture(new Rect(1150,600,400,100),selectTex,ScaleMode.ScaleToFit, true,0);
			
			// The blue tint applies to the icons and buttons drawn up to the reset to white.
			GUI.color = new Color(0,0.6f,1,1);
			
			GUI.DrawTexture(new Rect(262,150,150,150),unpause,ScaleMode.ScaleToFit, true,0);
			GUI.DrawTexture(new Rect(262,350,150,150),menusymbol,ScaleMode.ScaleToFit, true,0);
			GUI.DrawTexture(new Rect(262,550,150,150),restartsymbol,ScaleMode.ScaleToFit, true,0);
			
			// Clicking an empty-labelled button over an icon acts at once, apart from the keyboard
			// highlight.
			if(GUI.Button(new Rect(165,150,350,150),string.Empty)){
				//next level
				SceneManager.LoadSceneAsync("lvl23");
			}
			if(GUI.Button(new Rect(165,350,350,150),string.Empty)){
				//menu
				SceneManager.LoadSceneAsync("playmenu");
			}
			if(GUI.Button(new Rect(165,550,350,150),string.Empty)){
				//restart
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
			
			GUI.color = Color.white;
			
			
			if(GlobalCont.control.lvl22purple)
				GUI.DrawTexture(new Rect(1200,250,300,300),tex3,ScaleMode.ScaleToFit, true,0);
			if(GlobalCont.control.lvl22green)
				GUI.DrawTexture(new Rect(1200,250,300,300),tex2,ScaleMode.ScaleToFit, true,0);
			if(GlobalCont.control.lvl22blue)
				GUI.DrawTexture(new Rect(1200,250,300,300),tex,ScaleMode.ScaleToFit, true,0);
			
			if(show){
				if(resume){
					GUI.DrawTexture(new Rect(165,145,350,165),selectTex,ScaleMode.ScaleToFit, true,0);
				}else if(menu){
					GUI.DrawTexture(new Rect(165,345,350,165),selectTex,ScaleMode.ScaleToFit, true,0);
				}else if(restart){
					GUI.DrawTexture(new Rect(165,545,350,165),selectTex,ScaleMode.ScaleToFit, true,0);
				}
			}
		}
	}
	
	void Update(){
		float joyX = Input.GetAxis("LeftJoyX");
		float joyY = Input.GetAxis("LeftJoyY");
		
		float mouseX = Input.GetAxis("Mouse X");
		float mouseY = Input.GetAxis("Mouse Y");
		
		if(lvlend){
			//Mouse Activity
			if(mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0){
				show = false;
				neutral = true;
				resume = false;
				menu = false;
				restart = false;
			}else{
				if(joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow)){
					show = true;
				}
				
				if(CanGo == true){
					// Moving down goes neutral to resume, resume to menu, menu to restart and
					// restart round to resume.
					if(joyY < 0 || Input.GetKeyDown(KeyCode.DownArrow)){
						if(neutral == true){
							resume = true;
							neutral = false;
							CanGo = false;
						}else if(resume == true){
							menu = true;
							resume = false;
							CanGo = false;
						}else if(menu == true){
							restart = true;
							menu = false;
							CanGo = false;
						}else if(restart == true){
							resume = true;
							restart = false;
							CanGo = false;
						}
					}
				}
				
				if(CanGo == true){
					// Moving up goes resume to restart, restart to menu and menu round to resume;
					// from neutral it stays put.
					if(joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow)){
						if(resume == true){
							restart = true;
							resume = false;
							CanGo = false;
						}else if(restart == true){
							menu = true;
							restart = false;
							CanGo = false;
						}else if(menu == true){
							resume = true;
							menu = false;
							CanGo = false;
						}
					}
				}
				
				// Key presses leave joyY at zero, so the latch re-arms the same frame and each
				// press counts once.
				if(joyY == 0){
					CanGo = true;
				}
			
			}
			// Checked each frame the panel is open; a smaller timer replaces both the numeric best
			// and its display text, and a larger one leaves them.
			if(Timer.timer < GlobalCont.control.lvl22best){
				GlobalCont.control.lvl22best = Timer.timer;
				GlobalCont.control.lvl22time = Timer.niceTime;
			}

			// Timer 120 sets purple only if no better medal exists; timer 100 sets green over
			// purple unless blue is held; timer 90 sets blue and clears green and purple.
			if(Timer.timer > 115.009f){
				if(GlobalCont.control.lvl22green == false && GlobalCont.control.lvl22blue == false){
					GlobalCont.control.lvl22purple = true;		
				}
			}else if(Timer.timer <= 115.009f && Timer.timer > 95.009f){
				if(GlobalCont.control.lvl22green == false && GlobalCont.control.lvl22blue == false){
					GlobalCont.control.lvl22green = true;
					GlobalCont.control.lvl22purple = false;
				}
			}else if(Timer.timer <= 95.009f){
				GlobalCont.control.lvl22blue = true;
				GlobalCont.control.lvl22green = false;
				GlobalCont.control.lvl22purple = false;
			}



		}	
	}
	
	void LateUpdate(){
		
		
		// LateUpdate follows Update in the frame, so a step and a press on the same frame act on
		// the new choice; no scene loads while neutral.
		if(Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return)){
			if(resume){
				SceneManager.LoadSceneAsync("lvl23");
			}else if(menu){
				SceneManager.LoadSceneAsync("playmenu");
			}else if(restart){
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
		}
	}
}
