/*
 * Runs the finish sequence for this level. When an object tagged Player1 enters the trigger, it
 * marks the level finished in GlobalCont.control. Two seconds later it plays the ending sound and
 * sets lvlend. While lvlend is set, OnGUI draws a results panel with target times, the best time,
 * a medal and three buttons. Update records the best time, upgrades the medal flags and moves a
 * highlight with the stick or arrow keys. LateUpdate carries out the highlighted choice when
 * select or Return is pressed, and mouse users click the GUI buttons instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Mini2Fin : MonoBehaviour {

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
    /// The two-second delay comes before lvlend turns true, so the results panel and menu input
    /// start only after the sound begins.
    /// </summary>
    IEnumerator ShowScore()
    {
        yield return new WaitForSeconds(2);
        ending.Play();
        lvlend = true;
    }
    /// <summary>
    /// neutral starts true so that the first down input selects the top option. CanGo starts true
    /// so that the first stick push registers.
    /// </summary>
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
	/// <summary>
	/// At most one of resume, menu and restart is true at a time, and neutral means none is
	/// selected. show only decides whether the highlight is drawn.
	/// </summary>
	bool show;
	bool menu;
	bool resume;
	bool restart;
	bool neutral;
	bool CanGo;
    /// <summary>
    /// mini2finish is set at once, while the panel waits for the coroutine.
    /// </summary>
    void OnTriggerEnter (Collider col){
        if (col.gameObject.tag == "Player1")
        {
            GlobalCont.control.mini2finish = true;
            StartCoroutine(ShowScore());
        }
	}
    void OnGUI()
    {
		// Scales the GUI so that every Rect below is in vW by vH space. For example, with a
		// 3840-wide screen and vW 1920, x is doubled, so 675 is drawn at 1350.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width/GlobalCont.control.vW,Screen.height/GlobalCont.control.vH,1));
		GUI.depth = -2000;
        GUI.skin.font = f;
		if (MenuGoTo.Pause) {
			GUI.DrawTexture (new Rect (675,150,100,100),tex);
			GUI.Label (new Rect(825,175,300,100),"00:23:00");
			GUI.DrawTexture (new Rect (675,350,100,100),tex2);
			GUI.Label (new Rect(825,375,300,100),"00:27:00");
			GUI.DrawTexture (new Rect (675,550,100,100),tex3);
			GUI.Label (new Rect(825,575,300,100),"__:__:__");
			GUI.Label (new Rect (1245,600,500,500), GlobalCont.control.mini2time);
			// All three medals share one rect and are drawn purple, green, then blue, so a later
			// texture covers an earlier one. tex pairs with the 00:23:00 tier and tex2 with
			// 00:27:00.
			if (GlobalCont.control.mini2purple) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex3);
			}
			if (GlobalCont.control.mini2green) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex2);
			}
			if (GlobalCont.control.mini2blue) {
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
			GUI.Label (new Rect(825,175,300,100),"00:23:00");
			GUI.DrawTexture (new Rect (675,350,100,100),tex2);
			GUI.Label (new Rect(825,375,300,100),"00:27:00");
			GUI.DrawTexture (new Rect (675,550,100,100),tex3);
			GUI.Label (new Rect(825,575,300,100),"__:__:__");
			GUI.Label (new Rect (1245,625,500,100), GlobalCont.control.mini2time);
			GUI.DrawTexture (new Rect (1150,600,400,100),selectTex);
			//button graphics
			GUI.color = new Color (0f,0.6f,1f,1f);
			GUI.DrawTexture (new Rect (262, 150, 150, 150), unpause);
			GUI.DrawTexture (new Rect (262, 350, 150, 150), menusymbol);
			GUI.DrawTexture (new Rect (262, 550, 150, 150), restartsymbol);
			//buttons
			if (GUI.Button (new Rect (165, 150, 350, 150), string.Empty)) {
				SceneManager.LoadSceneAsync ("mini3");

			}
			if (GUI.Button (new Rect (165, 350, 350, 150), string.Empty)) {
				SceneManager.LoadSceneAsync ("playmenu");

			}
			if (GUI.Button (new Rect (165, 550, 350, 150), string.Empty)) {
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}
			GUI.color = Color.white;
			if (GlobalCont.control.mini2purple) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex3);
			}
			if (GlobalCont.control.mini2green) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex2);
			}
			if (GlobalCont.control.mini2blue) {
				GUI.DrawTexture (new Rect (1200,250,300,300), tex);
			}
			// The highlight is 5 units taller above and below each button, so it frames the
			// button.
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
			// Any mouse movement drops the selection back to neutral, so the next down input
			// starts again at the top option.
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
				// Down cycles through resume, menu, restart and back to resume. Up cycles the
				// other way, and does nothing while neutral.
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
				// A down move clears CanGo, so up cannot also act in the same frame.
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
			// This check runs every frame while lvlend is set and keeps the lowest timer along
			// with its formatted text.
			if (Timer.timer < GlobalCont.control.mini2best) {
				GlobalCont.control.mini2best = Timer.timer;
				GlobalCont.control.mini2time = Timer.niceTime;
			}
			// Medals only upgrade. At 25.0 green is set unless blue is already earned; at 30.0
			// purple is set only if neither of the others is; at 22.0 blue is set and the others
			// are cleared.
			if (Timer.timer > 27.009f) {
				if (!GlobalCont.control.mini2green && !GlobalCont.control.mini2blue) {
					GlobalCont.control.mini2purple = true;
				}
			} else if (Timer.timer <= 27.009f && Timer.timer > 23.009f) {
				if (!GlobalCont.control.mini2green && !GlobalCont.control.mini2blue) {
					GlobalCont.control.mini2green = true;
					GlobalCont.control.mini2purple = false;
				}
			} else if (Timer.timer <= 23.009f) {
				GlobalCont.control.mini2blue = true;
				GlobalCont.control.mini2green = false;
				GlobalCont.control.mini2purple = false;
			}
		}
	}
	void LateUpdate(){
		// While neutral, nothing happens. A selection only exists after lvlend turns on Update's
		// navigation.
		if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return)) {
			if (resume) {
				SceneManager.LoadSceneAsync ("mini3");
			} else if (menu) {
				SceneManager.LoadSceneAsync ("playmenu");
			} else if (restart) {
				SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			}
		}
	}

}
