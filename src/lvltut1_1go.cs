/*
 * Finishes the level when an object tagged Player1 enters the trigger: lvl1finish is set, and
 * ShowScore plays the ending sound and sets lvlend two seconds later. OnGUI shows target times and
 * the earned medal while MenuGoTo.Pause is set, and after lvlend adds a panel with resume, menu
 * and restart buttons. Once lvlend is set, Update moves a keyboard or stick highlight among those
 * options and writes the best time and medal flags to GlobalCont.control each frame; LateUpdate
 * then loads the highlighted choice on select.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvltut1_1go : MonoBehaviour {
    public AudioSource ending;
    /// <summary>
    /// Drawn for the blue flag; tex2 goes with green and tex3 with purple.
    /// </summary>
    public Texture tex;
    public Texture tex2;
    public Texture tex3;
    public Texture unpause;
    public Texture menusymbol;
    public Texture restartsymbol;
    public Texture selectTex;
    public Font f;
    //BOOL finish lvl 1 menu
    private bool lvlend;
    //GUI
    private bool show;
    /// <summary>
    /// Of neutral, resume, menu and restart exactly one is true: Start sets neutral, and each step
    /// in Update sets one and clears the one it left.
    /// </summary>
    private bool menu;
    private bool resume;
    private bool restart;
    private bool neutral;
    /// <summary>
    /// Cleared after each stick step and set again when LeftJoyY reads 0, so a held stick moves
    /// just one option.
    /// </summary>
    private bool CanGo;

	/// <summary>
	/// Each trigger entry starts its own copy, and each copy sets lvlend two seconds later.
	/// </summary>
	IEnumerator ShowScore () {
		yield return new WaitForSeconds (2);
        ending.Play();
        lvlend = true;
	}

    void Start()
    {
        //GUI
        show = false;
        resume = false;
        menu = false;
        restart = false;
        neutral = true;
        CanGo = true;

        lvlend = false;
    }

    void OnTriggerEnter (Collider col) {
        // Matches the tag, while MG1 and playmenugo match the object name.
        if (col.gameObject.tag == "Player1") {
            GlobalCont.control.lvl1finish = true;
            StartCoroutine(ShowScore());
        }
    }

    void OnGUI()
    {
        // Maps a vW by vH layout onto the screen, so every Rect below is in those units.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));
        //Depth
        GUI.depth = -2000;
        //font
        GUI.skin.font = f;

        if (MenuGoTo.Pause)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0); //time 1
            // Literal target labels; they mirror the 10.009 and 13.009 bounds in Update, so
            // changing one means changing the other.
            GUI.Label(new Rect(825, 175, 300, 100), "00:10:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "00:13:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl1time);

            //achieved medal
            if (GlobalCont.control.lvl1purple)
            {
                // All three draw in one rect in this order, so with several flags set the blue
                // image, drawn last, ends on top.
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl1green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl1blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
            }
        }

        //LEVEL 1 COMPLETED OPTIONS
        if (lvlend)
        {
            //RECT 1
            GUI.Box(new Rect(0 + 125, 0 + 130, 425, GlobalCont.control.vH), string.Empty);
            // Each box is drawn three times on one rect, layering its background.
            GUI.Box(new Rect(0 + 125, 0 + 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(0 + 125, 0 + 130, 425, GlobalCont.control.vH), string.Empty);
            //rect 2
            GUI.Box(new Rect(0 + 650, 0 + -0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(0 + 650, 0 + -0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(0 + 650, 0 + -0, 450, GlobalCont.control.vH), string.Empty);
            //rect 3
            GUI.Box(new Rect(0 + 1150, 0 + 200, 400, 500), string.Empty);
            GUI.Box(new Rect(0 + 1150, 0 + 200, 400, 500), string.Empty);
            GUI.Box(new Rect(0 + 1150, 0 + 200, 400, 500), string.Empty);

            // show best
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0); //time 1
            GUI.Label(new Rect(825, 175, 300, 100), "00:10:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "00:13:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            GUI.Label(new Rect(1245, 625, 300, 100), GlobalCont.control.lvl1time);
            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.ScaleToFit, true, 0);


            //interactables
            GUI.color = new Color(0, 0.6f, 1, 1);
            // These icons and the buttons below take the blue tint set above; GUI.color goes back
            // to white before the medal is drawn.
            GUI.DrawTexture(new Rect(120 + 142, 30 + 120, 150, 150), unpause, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect(120 + 142, 30 + 320, 150, 150), menusymbol, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect(120 + 142, 30 + 520, 150, 150), restartsymbol, ScaleMode.ScaleToFit, true, 0);


            // A click loads at once, apart from the keyboard highlight, with the same targets as
            // LateUpdate.
            if (GUI.Button(new Rect(120 + 45, 30 + 120, 350, 150), string.Empty))
            {
                SceneManager.LoadSceneAsync("tut1_1");
            }
            if (GUI.Button(new Rect(120 + 45, 30 + 320, 350, 150), string.Empty))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }

            if (GUI.Button(new Rect(120 + 45, 30 + 520, 350, 150), string.Empty))
            {
                // Reloads the active scene by build index; the first button loads tut1_1 by name.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            GUI.color = Color.white;

            //achieved medal
            if (GlobalCont.control.lvl1purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl1green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl1blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
            }


            // show comes from stick or arrow input and is cleared by mouse motion in Update.
            if (show)
            {
                if (resume)
                {
                    GUI.DrawTexture(new Rect(120 + 45, 30 + 115, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
                else if (menu)
                {
                    GUI.DrawTexture(new Rect(120 + 45, 30 + 315, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
                else if (restart)
                {
                    GUI.DrawTexture(new Rect(120 + 45, 30 + 515, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
            }
        }
    }
    void Update()
    {
        // GetAxis throws if LeftJoyX or LeftJoyY is not set up in the Input Manager.
        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        // enable or disable buttons
        if (lvlend)
        {
            // Any mouse motion drops the highlight back to neutral, so stick and arrow navigation
            // only runs in frames where the mouse is still.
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
				if (joyX > 0 || joyY > 0 || joyX < 0 || joyY < 0 || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow)) {
					//begin selections
					show = true;
				}
				// down twidle
				if (CanGo) {
					// Down cycles neutral, resume, menu, restart, then back to resume; clearing
					// CanGo also skips the Up block in the same frame.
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
						} else if (restart) {
							resume = true;
							restart = false;
							CanGo = false;
						}
					}
				}
				//up twidle
				if (CanGo) {
					// Up cycles resume, restart, menu, resume; from neutral it does nothing, so
					// Down must make the first choice.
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
				// When LeftJoyY reads 0 every frame, as with the stick at rest, each arrow key
				// press moves one step.
				if (joyY == 0) {
					CanGo = true;
				}
            }


            //save time if you beat old record;
            if (Timer.timer < GlobalCont.control.lvl1best)
            {
                // Runs every frame after lvlend; only a strictly lower Timer.timer replaces the
                // best, together with its text Timer.niceTime.
                GlobalCont.control.lvl1best = Timer.timer;
                GlobalCont.control.lvl1time = Timer.niceTime;
            }

            // update savedata
            if (Timer.timer > 13.009f)
            {
                // Bands: above 13.009 purple, above 10.009 up to 13.009 green, 10.009 or below
                // blue. Purple and green are only set when no better medal exists; e.g. 12.5 with
                // only purple saved sets green and clears purple, while with blue saved it changes
                // nothing.
                if (GlobalCont.control.lvl1green == false && GlobalCont.control.lvl1blue == false)
                {
                    GlobalCont.control.lvl1purple = true;
                }
            }
            else if (Timer.timer <= 13.009f && Timer.timer > 10.009f)
            {
                if (GlobalCont.control.lvl1green == false && GlobalCont.control.lvl1blue == false)
                {
                    GlobalCont.control.lvl1green = true;
                    GlobalCont.control.lvl1purple = false;
                }
            }
            else if (Timer.timer <= 10.009f)
            {
                // Blue is set regardless and clears the other two.
                GlobalCont.control.lvl1blue = true;
                GlobalCont.control.lvl1green = false;
                GlobalCont.control.lvl1purple = false;
            }
        }
    }

    void LateUpdate()
    {
        //selection code
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            // Before lvlend the three option flags stay false, so select or Return does nothing
            // until the end panel appears.
            if (resume)
            {
                SceneManager.LoadSceneAsync("tut1_1");
            }
            else if (menu)
            {
                SceneManager.LoadSceneAsync("playmenu");
            }
            else if (restart)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
    }
}
