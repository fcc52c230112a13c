/*
 * Runs the end-of-level flow for one stage. When an object tagged Player1 enters this trigger, it
 * marks the stage finished in GlobalCont.control, waits two seconds, plays the ending sound and
 * sets lvlend. From then on, Update drives a three-entry menu (replay, level menu, restart) from
 * the stick, arrow keys or mouse, and records the best time and medal in the lvl19 fields. OnGUI
 * draws the results panel and highlight from the same flags, and LateUpdate acts on the
 * highlighted entry when select or Return is pressed. While MenuGoTo.Pause is set, OnGUI also
 * draws the target times and stored best, independent of lvlend.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl17go : MonoBehaviour {
    /// <summary>
    /// Played by ShowScore just before the results panel appears.
    /// </summary>
    public AudioSource ending;

    public Texture tex;
    public Texture tex2;
    public Texture tex3;
    public Texture unpause;
    public Texture menusymbol;
    public Texture restartsymbol;

    /// <summary>
    /// Frame drawn over the chosen menu entry, and also as a strip beneath the personal-best time.
    /// </summary>
    public Texture selectTex;

    public Font f;

    /// <summary>
    /// Stays false until ShowScore's wait ends, and gates both the results panel in OnGUI and all
    /// menu input and medal bookkeeping in Update.
    /// </summary>
    bool lvlend;




    /// <summary>
    /// Whether the highlight is drawn; stick or arrow input sets it and mouse movement clears it.
    /// </summary>
    bool show;
    /// <summary>
    /// At most one of menu, resume and restart is true at a time, because each transition in Update
    /// sets one flag and clears the one it leaves.
    /// </summary>
    bool menu;
    bool resume; 
    bool restart;

    //Joystick
    bool neutral;
    /// <summary>
    /// Stick debounce: cleared after every step through the menu and set again only when the
    /// vertical axis reads exactly zero, so a held stick moves the selection one entry.
    /// </summary>
    bool CanGo;

    /// <summary>
    /// Started from OnTriggerEnter; WaitForSeconds counts scaled time, so the panel comes later
    /// when Time.timeScale is lowered and never at a timescale of zero.
    /// </summary>
    IEnumerator ShowScore() {
        yield return new WaitForSeconds(2f);
        ending.Play();
        lvlend = true;
    }

    // Use this for initialization
    void Start()
    {
        // Nothing is selected at first and neutral is true, so the first downward input selects
        // the replay entry.
        show = false;
        resume = false;
        menu = false;
        restart = false;

        neutral = true;
        CanGo = true;

        lvlend = false;
    }

    void OnTriggerEnter(Collider col){
        // Only a collider tagged Player1 counts. The finish flag is set at once while the panel
        // waits for ShowScore, and each further entry starts another ShowScore, which plays the
        // sound again.
        if (col.gameObject.tag == "Player1")
        {
            GlobalCont.control.lvl19finish = true;
            StartCoroutine(ShowScore());
            //show scores
        }
    }

    void OnGUI()
    {
        // Scales all GUI drawing from a virtual layout of GlobalCont.control.vW by vH to the real
        // screen, so every Rect below is given in virtual coordinates.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));

        // A depth of -2000 draws this GUI in front of OnGUI code with a higher depth.
        GUI.depth = -2000;
        GUI.skin.font = f;

        // Pause overlay with the target times and stored best, drawn whenever the game is paused,
        // whether or not the level has ended.
        if (MenuGoTo.Pause)
        {
            //Levels to complete
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "00:50:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "01:10:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            //Personal Best
            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl19time);
            // The three medal textures share one rect and are drawn purple, green, blue in that
            // order, so if more than one flag is set the later draw covers the earlier one.
            if (GlobalCont.control.lvl19purple) GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            if (GlobalCont.control.lvl19green) GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            if (GlobalCont.control.lvl19blue) GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
        }

        // The results panel appears only once ShowScore has set lvlend. Each of its three panels
        // is one box drawn three times over the same rect, stacking the skin's box background, and
        // the first two run the full virtual height vH.
        if (lvlend == true)
        {
            //(StartXpos, StartYpos, Width, Height)
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");

            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");


            GUI.Box(new Rect(1150, 200, 400, 500), "");
            GUI.Box(new Rect(1150, 200, 400, 500), "");
            GUI.Box(new Rect(1150, 200, 400, 500), "");

            //Levels to complete
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "00:50:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "01:10:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            //Personal Best
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl19time);
            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.ScaleToFit, true, 0);

            // This tint applies to the icons and the buttons until the reset to white, so the
            // medals and highlight drawn afterwards keep their own colours.
            GUI.color = new Color(0, 0.6f, 1, 1);
            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause, ScaleMode.ScaleToFit, true, 0); //unpause
            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol, ScaleMode.ScaleToFit, true, 0); //tomenu
            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol, ScaleMode.ScaleToFit, true, 0); //restart

            // Each empty-labelled button lies over the matching icon. The first loads the lvl17
            // scene by name asynchronously, the second loads playmenu, and the third reloads the
            // current scene synchronously by build index.
            if (GUI.Button(new Rect(165, 150, 350, 150), ""))
            {
                SceneManager.LoadSceneAsync("lvl17");
            }
            if (GUI.Button(new Rect(165, 350, 350, 150), ""))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }
            if (GUI.Button(new Rect(165, 550, 350, 150), ""))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            GUI.color = Color.white;

            //Show best level
            if (GlobalCont.control.lvl19purple) GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            if (GlobalCont.control.lvl19green) GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            if (GlobalCont.control.lvl19blue) GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);


            //Show selection
            if (show)
            {
                // The highlight rect is 5 units higher and 15 taller than its button (165 versus
                // 150), so it frames the button. The else-if chain draws a single highlight.
                if (resume)
                {
                    GUI.DrawTexture(new Rect(165, 145, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
                else if (menu)
                {
                    GUI.DrawTexture(new Rect(165, 345, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
                else if (restart)
                {
                    GUI.DrawTexture(new Rect(165, 545, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
            }
        }
    }


    /// <summary>
    /// Reads the stick axes and mouse deltas every frame but acts on them only after lvlend is set.
    /// </summary>
    void Update()
    {
        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        if (lvlend == true)
        {
            // Any mouse motion hands control back to the clickable buttons: it hides the
            // highlight, clears the selection and restores neutral, so the next downward input
            // starts again at replay.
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
                // After a mouse reset, an up input shows the highlight but selects nothing, since
                // the up chain below has no neutral case.
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }

                #region DownPress
                if (CanGo == true)
                {
                    // Down steps replay, menu, restart and wraps back to replay. Clearing CanGo in
                    // each branch also stops the up block from acting in the same frame.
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

                #endregion

                #region UpPress
                if (CanGo == true)
                {
                    // Up steps the other way: replay to restart, restart to menu, menu to replay.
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
                #endregion



                #region Neutral
                // GetKeyDown is true for a single frame, and with the stick centred CanGo is
                // re-armed in that same frame, so each arrow press moves exactly one entry.
                if (joyY == 0)
                {
                    CanGo = true;
                }
                #endregion
            }

            //Personal Best and best level
            if (Timer.timer < GlobalCont.control.lvl19best)
            {
                // Runs every frame while lvlend is set, but only a timer below the stored best
                // replaces it and its formatted string; on later frames an equal timer changes
                // nothing.
                GlobalCont.control.lvl19best = Timer.timer;
                GlobalCont.control.lvl19time = Timer.niceTime;
            }
            // Above 70.009 gives purple, above 50.009 up to 70.009 gives green, and 50.009 or less
            // gives blue. Purple and green are set only if no better medal is stored, while blue
            // always wins and clears the others. A medal never drops: a stored green stays green
            // after a run of 80, and a run of 45 turns it blue.
            if (Timer.timer > 70.009f)
            {
                if (GlobalCont.control.lvl19green == false && GlobalCont.control.lvl19blue == false)
                    GlobalCont.control.lvl19purple = true;
            }
            else if (Timer.timer <= 70.009f && Timer.timer > 50.009f)
            {
                if (GlobalCont.control.lvl19green == false && GlobalCont.control.lvl19blue == false)
                {
                    GlobalCont.control.lvl19green = true;
                    GlobalCont.control.lvl19purple = false;
                }
                    
            }
            else if (Timer.timer <= 50.009f)
            {
                GlobalCont.control.lvl19blue = true;
                GlobalCont.control.lvl19green = false;
                GlobalCont.control.lvl19purple = false;
            }
        }
    }

    /// <summary>
    /// Runs after Update, so it uses this frame's selection. There is no lvlend check here, but the
    /// flags only change inside Update's lvlend block, so select or Return does nothing before the
    /// panel shows or after the mouse has cleared the selection.
    /// </summary>
    void LateUpdate()
    {
        //Level Done Options
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            // Same three destinations as the GUI buttons in OnGUI.
            if (resume == true)
            {
                SceneManager.LoadSceneAsync("lvl17");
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
