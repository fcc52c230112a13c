/*
 * Handles finishing a level whose progress is kept in the lvl12 fields of GlobalCont.control: on
 * contact with a Player1-tagged collider it sets lvl12finish, and two seconds later the ending
 * sound plays and the results menu opens. With the menu open, Update records the best time, raises
 * the medal flags and steps a highlight over three rows from stick or arrow input. OnGUI draws
 * that state, and LateUpdate loads the scene for the highlighted row on select or Return. While
 * MenuGoTo.Pause is true, OnGUI also draws the targets and current medal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl10go : MonoBehaviour 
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
    /// <summary>
    /// Set only by ShowScore; until then OnGUI draws no end menu and Update skips selection and
    /// medal work.
    /// </summary>
    bool lvlend;
    /// <summary>
    /// Controls whether the highlight frame is drawn; stick or arrow input sets it, and mouse
    /// motion clears it.
    /// </summary>
    bool show;
    /// <summary>
    /// At most one of menu, resume and restart is true, since every step sets one and clears the
    /// one before.
    /// </summary>
    bool menu;
    bool resume;
    bool restart;
    /// <summary>
    /// Marks the state before a first choice; only a down step leaves it.
    /// </summary>
    bool neutral;
    /// <summary>
    /// False after each step until the stick returns to centre.
    /// </summary>
    bool CanGo;

    /// <summary>
    /// Plays the sound and opens the menu two seconds of game time after the trigger.
    /// </summary>
    IEnumerator ShowScore()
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

	void OnTriggerEnter(Collider col)  //has to be named OnTrigger enter
	{
		if(col.gameObject.tag =="Player1") //this is what it does when player runs through the flag
		{
            // Set immediately on contact; the menu itself follows only after ShowScore's delay,
            // and a repeat contact starts a second coroutine.
            GlobalCont.control.lvl12finish = true; //this is how you commant that you have completed a lvl
            StartCoroutine(ShowScore());
        }
	}

	void OnGUI()
	{
        // Maps the vW by vH layout used by every Rect below onto the actual screen size.
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width/GlobalCont.control.vW, Screen.height/GlobalCont.control.vH, 1f));

        // Lower depth values draw above OnGUI output from other scripts.
        GUI.depth = -2000;
        GUI.skin.font = f;
        if (MenuGoTo.Pause == true) //if the game is paused, show the times and medal
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "01:40:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:10:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl12time);
            // Flags are drawn purple, green, blue into one Rect, so blue would sit on top if
            // several were set.
            if (GlobalCont.control.lvl12purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl12green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl12blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
            }
        }
        //===================== Everything below this comment is for the end menu screen=====================//
        if (lvlend)
        {
            // Three identical boxes per panel stack their backgrounds; the panels hold the
            // buttons, the target times, and the medal with best time.
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);

            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);

            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            
            
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "01:40:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:10:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            // lvl12time changes only when Update finds a new best, so this shows the stored best,
            // not necessarily this run.
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl12time);

            GUI.DrawTexture(new Rect(1150,600,400,100), selectTex, ScaleMode.ScaleToFit, true, 0);

            // Tints the row icons and buttons; reset to white before the medals.
            GUI.color = new Color(0, 0.6f, 1, 1);
            GUI.DrawTexture (new Rect (262, 150, 150, 150), unpause, ScaleMode.ScaleToFit, true, 0);
			GUI.DrawTexture (new Rect (262, 350, 150, 150), menusymbol, ScaleMode.ScaleToFit, true, 0);
			GUI.DrawTexture (new Rect (262, 550, 150, 150), restartsymbol, ScaleMode.ScaleToFit, true, 0);
				
            // Clicking a row acts at once, bypassing the highlight; the top row loads lvl10, as
            // select on resume does in LateUpdate.
            if (GUI.Button(new Rect(165, 150, 350, 150), string.Empty)) //this loads the lvl10 scene
            {
                SceneManager.LoadSceneAsync("lvl10");
            }
            if (GUI.Button(new Rect(165, 350, 350, 150), string.Empty)) //this loads the main menu
            {
                SceneManager.LoadSceneAsync("playmenu");
            }
            if (GUI.Button(new Rect(165, 550, 350, 150), string.Empty)) //this reloads the current lvl
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); //restart same scene
            }
            GUI.color = Color.white;
            
            if (GlobalCont.control.lvl12purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl12green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl12blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
            }
            // The frame is offset 5 up and is 15 taller than the row's button; with no row set, as
            // in neutral, it is not drawn.
            if (show)
            {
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

    void Update()
    {
        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");
        if (lvlend)
        {
            // Mouse movement resets the selection to neutral and hides the frame, and the stick
            // and arrow code is skipped for that frame.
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
                // Horizontal stick input also reveals the frame, though only vertical input moves
                // it.
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }
                if (CanGo)
                {
                    // Down order: neutral to resume, resume to menu, menu to restart, restart back
                    // to resume.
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

                // Skipped on a frame that already stepped down, because that step cleared CanGo.
                if (CanGo)
                {
                    // Up order is the reverse loop, resume to restart to menu to resume; neutral
                    // has no up case, so nothing happens until a first down step.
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
                // Re-arms stepping only at exactly 0 on LeftJoyY, so a held stick moves one row
                // per push.
                if (joyY == 0)
                {
                    CanGo = true;
                }
            }
            // Checked on every menu frame, even while the mouse moves; a lower timer value becomes
            // the new best and its text is stored.
            if (Timer.timer < GlobalCont.control.lvl12best)
            {
                GlobalCont.control.lvl12best = Timer.timer;
                GlobalCont.control.lvl12time = Timer.niceTime;
            }
            // Upgrade-only medals: above 130.009 purple, only if green and blue are unset; above
            // 100.009 up to 130.009 green replaces purple under the same condition; 100.009 or
            // less always sets blue and clears the rest. Example: a timer of 120 with green
            // already set changes nothing.
            if (Timer.timer > 130.009f)
            {
                if (GlobalCont.control.lvl12green == false && GlobalCont.control.lvl12blue == false)
                {
                    GlobalCont.control.lvl12purple = true;
                }
            }
            else if (Timer.timer <= 130.009f && Timer.timer > 100.009f)
            {
                if (GlobalCont.control.lvl12green == false && GlobalCont.control.lvl12blue == false)
                {
                    GlobalCont.control.lvl12green = true;
                    GlobalCont.control.lvl12purple = false;
                }
            }
            else if (Timer.timer <= 100.009f)
            {
                GlobalCont.control.lvl12blue = true;
                GlobalCont.control.lvl12green = false;
                GlobalCont.control.lvl12purple = false;
            }
        }
    }

    void LateUpdate()
    {
        // Before the end menu the row flags are all false, so this does nothing; afterwards it
        // acts on the row Update highlighted this frame.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume)
            {
                SceneManager.LoadSceneAsync("lvl10");
            }
            else if (menu)
            {
                SceneManager.LoadSceneAsync("playmenu");
            }
            else if (restart)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex); //restart same scene
            }
        }
    }
}
