/*
 * Acts as the finish trigger for a level: when the object tagged Player1 enters, it sets
 * lvl29finish on the shared GlobalCont.control. After two seconds it plays the ending sound and
 * opens a results screen. OnGUI draws the medal targets, the best time and the earned medal, both
 * on that screen and while MenuGoTo.Pause is set. Update drives a stick or arrow-key highlight
 * over three buttons and, every frame, stores the best time and medal from Timer.timer. LateUpdate
 * loads the scene for the highlighted button on select or Return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl30go : MonoBehaviour
{

    /// <summary>
    /// ShowScore plays this with no null check, so it must be set in the Inspector.
    /// </summary>
    public AudioSource ending;

    /// <summary>
    /// tex, tex2 and tex3 sit beside the 85-second row, the 115-second row and the empty row. They
    /// also stand for the blue, green and purple medal in the large slot.
    /// </summary>
    public Texture tex;
    public Texture tex2;
    public Texture tex3;
    public Texture unpause;
    public Texture menusymbol;
    public Texture restartsymbol;
    public Texture selectTex;

    public Font f;

    /// <summary>
    /// Set only in ShowScore; all results drawing and menu input wait on it.
    /// </summary>
    bool lvlend;

    /// <summary>
    /// show controls whether the highlight is drawn. resume, menu and restart name the selected
    /// button, and at most one is true because each step swaps exactly one flag. neutral marks the
    /// state before the first pick.
    /// </summary>
    bool show;
    bool menu;
    bool resume;
    bool restart;
    bool neutral;

    /// <summary>
    /// Cleared by each step and restored only at joyY == 0, so holding the stick moves the
    /// highlight a single place.
    /// </summary>
    bool CanGo;

    /// <summary>
    /// The wait uses scaled time, so it stalls while timeScale is 0. A repeated Player1 entry
    /// starts another copy and replays the sound.
    /// </summary>
    IEnumerator ShowScore()
    {
        yield return new WaitForSeconds(2);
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
        // Objects with any other tag pass through without effect.
        if (col.gameObject.tag == "Player1")
        {
            GlobalCont.control.lvl29finish = true;
            StartCoroutine(ShowScore());

        }
    }
   
    void OnGUI()
    {


        // Every Rect below is in a virtual vW by vH space; this matrix scales it to the actual
        // screen size.
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));
		
			
		
		// A lower depth puts this GUI in front of OnGUI drawing from scripts with a higher depth.
		GUI.depth = -2000;
		GUI.skin.font = f;

        // The pause overlay shows targets, best time and medal even mid-level.
        if (MenuGoTo.Pause)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "01:25:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "01:55:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl29time);
            // If more than one flag is true, the last draw wins, so blue covers green and green
            // covers purple.
            if (GlobalCont.control.lvl29purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl29green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl29blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
            }
        }



        if (lvlend)
        {
            // Each box is drawn three times at the same Rect, stacking the copies on each other.
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");

            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");

            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");

            GUI.Box(new Rect(1150, 200, 400, 500), "");
            GUI.Box(new Rect(1150, 200, 400, 500), "");
            GUI.Box(new Rect(1150, 200, 400, 500), "");

            
			
			GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "01:25:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "01:55:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl29time);
            // Frames the best-time label with the same texture used for the button highlight.
            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.StretchToFill, true, 0);

            // The tint covers only the icons and buttons; it is reset to white before the medals
            // are drawn.
            GUI.color = new Color(0f,0.6f, 1f, 1f);
            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol, ScaleMode.StretchToFill, true, 0);

            // Mouse clicks load straight from these buttons; stick and keyboard selection reach
            // the same scenes through LateUpdate.
            if(GUI.Button(new Rect(165, 150, 350, 150), ""))
            {
                SceneManager.LoadSceneAsync("lvl30");
            }
            if (GUI.Button(new Rect(165, 350, 350, 150), ""))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }
            if (GUI.Button(new Rect(165, 550, 350, 150), ""))
            {
                // Reloads whatever scene is active by build index.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            GUI.color = Color.white;

            if (GlobalCont.control.lvl29purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl29green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl29blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
            }


            //Buttons
            if (show)
            {
                if (resume)
                {
                    // The highlight spans y 145 to 310 around a button spanning 150 to 300, so it
                    // shows 5 units above and 10 below.
                    GUI.DrawTexture(new Rect(165, 145, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
                }
                else if (menu)
                {
                    GUI.DrawTexture(new Rect(165, 345, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
                }
                else if (restart)
                {
                    GUI.DrawTexture(new Rect(165, 545, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
                }



            }

        }

    }

    void Update()
    {
        // Read every frame, but only acted on after lvlend turns true.
        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");

        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        if (lvlend)
        {
            //Eğer mouse kullanılıyorsa tekrar gamepad ile input almaya hazır olarak ayarlar.
            if (mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0)
            {
                // Mouse motion resets to neutral and hides the highlight, so select or Return does
                // nothing until a down step selects again.
                show = false;
                neutral = true;
                resume = false;
                menu = false;
                restart = false;

            }
            else
            {
                // Any stick deflection, including sideways, or an arrow key press makes the
                // highlight visible.
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }
                    //Gamepad ile aşağı tekrar basıldığında.
                    if (CanGo)
                    {
                        // Down goes neutral, resume, menu, restart, then resume again. Clearing
                        // CanGo here also blocks the up check in this frame.
                        if (joyY < 0 || Input.GetKeyDown(KeyCode.DownArrow))
                        {
                            if (neutral)
                            {

                                resume = true;
                                neutral = false;
                                CanGo = false;
                            }
                            else if (resume)
                            {
                                menu = true;
                                resume = false;
                                CanGo = false;
                            }
                            else if (menu)
                            {

                                restart = true;

                                menu = false;
                                CanGo = false;

                            }
                            else if (restart)
                            {
                                resume = true;
                                restart = false;
                                CanGo = false;

                            }

                        }
                    }
                    //Gamepad ile yukarı tekrar basıldığında.
                    if (CanGo)
                    {
                        // Up goes resume, restart, menu, then resume again, and it ignores
                        // neutral, so only a down press can make the first pick.
                        if (joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow))
                        {
                            if (resume)
                            {
                                restart = true;
                                resume = false;
                                CanGo = false;
                            }
                            else if (restart)
                            {
                                menu = true;
                                restart = false;
                                CanGo = false;
                            }
                            else if (menu)
                            {
                                resume = true;
                                menu = false;
                                CanGo = false;
                            }

                        }
                    }
                    //Gamepad Joystick Y 0 olduktan sonra tekrar input almaya hazır.
                    if (joyY == 0)
                    {
                        // This needs an exact 0, so a stick resting slightly off centre keeps
                        // further steps locked. With the stick at rest, arrow keys unlock in the
                        // same frame.
                        CanGo = true;
                    }
                
            }
			// Evaluated every frame while lvlend holds; only a strictly lower time replaces
			// lvl29best and lvl29time.
			if(Timer.timer < GlobalCont.control.lvl29best)
			{
				GlobalCont.control.lvl29best = Timer.timer;
				GlobalCont.control.lvl29time = Timer.niceTime;
			}
			// The thresholds 85.009 and 115.009 seconds match the 01:25:00 and 01:55:00 labels
			// with a small margin. For example, 100 gives green, 85.005 gives blue and 120 gives
			// purple.
			if(Timer.timer > 115.009f)
			{
				// Purple is skipped once green or blue is held, so a medal never drops.
				if(!GlobalCont.control.lvl29green && !GlobalCont.control.lvl29blue)
				{
					GlobalCont.control.lvl29purple = true;
				}
			}
			else if(Timer.timer <= 115.009f &&  Timer.timer > 85.009f)
			{
				// The guard protects a held blue; a new green clears purple.
				if(!GlobalCont.control.lvl29green && !GlobalCont.control.lvl29blue)
				{
					GlobalCont.control.lvl29green = true;
					GlobalCont.control.lvl29purple = false;
				}
			}
			else if(Timer.timer <= 85.009f)
			{
				// Blue is unconditional and clears both lower medals.
				GlobalCont.control.lvl29blue = true;
				GlobalCont.control.lvl29green = false;
				GlobalCont.control.lvl29purple = false;
			}
            
        }
    }

    void LateUpdate()
    {
        // lvlend need not be checked here: Start clears the selection flags, and only Update sets
        // them while lvlend holds, so before the level ends or while neutral nothing loads.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume)
            {
                SceneManager.LoadSceneAsync("lvl30");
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
