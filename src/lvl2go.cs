/*
 * Ends a level when an object tagged Player1 enters this trigger. It marks the level finished in
 * the shared GlobalCont.control, waits two seconds, plays the ending sound and opens a results
 * screen. OnGUI draws that screen, the medal targets, the best time and the earned medal, and it
 * also draws the targets and medal while MenuGoTo.Pause is set. Once the results screen is open,
 * Update moves a highlight over three buttons with the stick or arrow keys, and it records the
 * best time and medal from Timer.timer every frame. LateUpdate acts on the highlighted button when
 * select or Return is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl2go : MonoBehaviour
{

    /// <summary>
    /// ShowScore calls Play on this without a null check, so it has to be assigned in the
    /// Inspector.
    /// </summary>
    public AudioSource ending;

    /// <summary>
    /// tex, tex2 and tex3 appear beside the 12-second row, the 18-second row and the empty row. The
    /// same three textures stand for the blue, green and purple medal in the large slot.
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
    /// Only ShowScore sets this. It gates the results screen in OnGUI and all menu input in Update.
    /// </summary>
    bool lvlend;

    /// <summary>
    /// show turns the highlight drawing on. resume, menu and restart mark the selected button, and
    /// each step sets one and clears the previous, so at most one is true. neutral means nothing
    /// has been picked yet, so the first down step lands on resume.
    /// </summary>
    bool show;
    bool menu;
    bool resume;
    bool restart;
    bool neutral;

    /// <summary>
    /// Latch for the stick: each step clears it so a held stick moves the highlight once, and it is
    /// set again only when joyY reads exactly 0.
    /// </summary>
    bool CanGo;

    /// <summary>
    /// WaitForSeconds counts scaled time, so a timeScale of 0 holds the results back. Every Player1
    /// entry starts another copy, so entering again plays the sound again.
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
        if (col.gameObject.tag == "Player1")
        {
            GlobalCont.control.lvl3finish = true;
            StartCoroutine(ShowScore());

        }
    }
   
    void OnGUI()
    {


        // Scales a virtual canvas of vW by vH onto the real screen, so every Rect below is in
        // virtual units rather than pixels.
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));
		
			
		
		// A lower depth draws this GUI in front of OnGUI output from scripts with a higher depth.
		GUI.depth = -2000;
		GUI.skin.font = f;

        // While paused, the targets, best time and medal show even before the level ends.
        if (MenuGoTo.Pause)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "00:12:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "00:18:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl3time);
            // If several flags are set, the later draw covers the earlier one, so blue covers
            // green and green covers purple.
            if (GlobalCont.control.lvl3purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl3green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl3blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
            }
        }



        if (lvlend)
        {
            // Each panel box is drawn three times at the same Rect, so the copies stack on one
            // another.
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
            GUI.Label(new Rect(825, 175, 300, 100), "00:12:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "00:18:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl3time);
            // selectTex frames the best-time label here; the same texture marks the highlighted
            // button further down.
            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.StretchToFill, true, 0);

            // The blue tint covers the three icons and the buttons. It is reset to white before
            // the medals so they keep their own colours.
            GUI.color = new Color(0f,0.6f, 1f, 1f);
            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol, ScaleMode.StretchToFill, true, 0);

            // Mouse clicks act through these buttons directly, while stick and keyboard choices
            // act through LateUpdate; both routes load the same three targets.
            if(GUI.Button(new Rect(165, 150, 350, 150), ""))
            {
                SceneManager.LoadSceneAsync("lvl2");
            }
            if (GUI.Button(new Rect(165, 350, 350, 150), ""))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }
            if (GUI.Button(new Rect(165, 550, 350, 150), ""))
            {
                // Reloads the active scene by its build index, so no scene name is needed.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            GUI.color = Color.white;

            if (GlobalCont.control.lvl3purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl3green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl3blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
            }


            //Buttons
            if (show)
            {
                // The highlight runs from y 145 to 310, so it overlaps each 150-tall button (150
                // to 300) by 5 units above and 10 below.
                if (resume)
                {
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
        // These axes are read every frame but are used only while lvlend is true.
        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");

        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        if (lvlend)
        {
            //Eğer mouse kullanılıyorsa tekrar gamepad ile input almaya hazır olarak ayarlar.
            if (mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0)
            {
                // Any mouse motion drops back to neutral. The highlight then hides, and select or
                // Return does nothing until a new down step picks a button.
                show = false;
                neutral = true;
                resume = false;
                menu = false;
                restart = false;

            }
            else
            {
                // Any nonzero stick value, sideways included, or an arrow key press shows the
                // highlight, even in a frame where no step follows.
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }
                    //Gamepad ile aşağı tekrar basıldığında.
                    if (CanGo)
                    {
                        // Down cycles neutral, resume, menu, restart, then back to resume.
                        // Clearing CanGo also keeps the up block below from firing in the same
                        // frame.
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
                        // Up cycles resume, restart, menu, then back to resume. From neutral it
                        // does nothing, so the first step has to be a down press.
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
                        // An exact zero is required, so a stick resting slightly off centre keeps
                        // the cursor locked. Arrow keys rely on this too: with the stick at rest
                        // joyY is 0, so CanGo comes back in the same frame.
                        CanGo = true;
                    }
                
            }
			// This runs every frame while lvlend is true but writes only on a strictly lower time,
			// so an equal time leaves lvl3best and lvl3time as they are.
			if(Timer.timer < GlobalCont.control.lvl3best)
			{
				GlobalCont.control.lvl3best = Timer.timer;
				GlobalCont.control.lvl3time = Timer.niceTime;
			}
			// Timer.timer in seconds is checked against 12.009 and 18.009, which match the
			// 00:12:00 and 00:18:00 labels with a small margin. For example, 15.3 gives green,
			// 12.005 gives blue and 20 gives purple.
			if(Timer.timer > 18.009f)
			{
				// Purple is never set while green or blue is held, so a slow run cannot lower an
				// earned medal.
				if(!GlobalCont.control.lvl3green && !GlobalCont.control.lvl3blue)
				{
					GlobalCont.control.lvl3purple = true;
				}
			}
			else if(Timer.timer <= 18.009f &&  Timer.timer > 12.009f)
			{
				// The same guard keeps a held blue from being replaced by green; a green earned
				// here clears purple.
				if(!GlobalCont.control.lvl3green && !GlobalCont.control.lvl3blue)
				{
					GlobalCont.control.lvl3green = true;
					GlobalCont.control.lvl3purple = false;
				}
			}
			else if(Timer.timer <= 12.009f)
			{
				// Blue has no guard and clears the other two, since no better medal exists to
				// protect.
				GlobalCont.control.lvl3blue = true;
				GlobalCont.control.lvl3green = false;
				GlobalCont.control.lvl3purple = false;
			}
            
        }
    }

    void LateUpdate()
    {
        // No lvlend check is needed here. The selection flags become true only in Update while
        // lvlend holds, and Start clears them, so nothing loads before the level ends or while
        // neutral.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume)
            {
                SceneManager.LoadSceneAsync("lvl2");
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
