/*
 * Ends one level: a collider tagged Player1 entering the trigger sets lvl30finish and, two seconds
 * later, plays the ending sound and opens a results menu. While that menu is open, Update keeps
 * the best time, upgrades the medal flags held in GlobalCont.control, and moves a stick or
 * arrow-key highlight over three rows. OnGUI draws from that state, and LateUpdate turns a select
 * or Return press into a scene load. OnGUI also shows the target times and the earned medal
 * whenever MenuGoTo.Pause is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ThirdSetEnd : MonoBehaviour 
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
    /// False until ShowScore finishes; gates the end-menu drawing and all menu and medal logic in
    /// Update.
    /// </summary>
    bool lvlend;
    bool show;
    /// <summary>
    /// menu, resume and restart mark the highlighted row; each transition clears the old row as it
    /// sets the new one, so at most one is true.
    /// </summary>
    bool menu;
    bool resume;
    bool restart;
    /// <summary>
    /// True before any row is chosen; only a down move leaves it, and mouse movement returns to it.
    /// </summary>
    bool neutral;
    /// <summary>
    /// Debounces the stick so one push moves one row.
    /// </summary>
    bool CanGo;

    /// <summary>
    /// WaitForSeconds counts scaled time, so the delay does not elapse while the time scale is
    /// zero.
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
            // Each entry by a Player1 collider starts another ShowScore, which plays the ending
            // sound again.
            GlobalCont.control.lvl30finish = true; //this is how you commant that you have completed a lvl
            StartCoroutine(ShowScore());
        }
	}

	void OnGUI()
	{
        // All Rects below are in a vW by vH layout, scaled by Screen.width / vW horizontally and
        // Screen.height / vH vertically.
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width/GlobalCont.control.vW, Screen.height/GlobalCont.control.vH, 1f));

        GUI.depth = -2000;
        GUI.skin.font = f;
        if (MenuGoTo.Pause == true) //if the game is paused, show the times and medal
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "02:20:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:45:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl30time);
            // The three medals share one Rect, so if several flags were set, the later draw would
            // cover the earlier one.
            if (GlobalCont.control.lvl30purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl30green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl30blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
            }
        }
        //===================== Everything below this comment is for the end menu screen=====================//
        if (lvlend)
        {
            // Each panel is drawn three times at one Rect so the backgrounds stack; the left panel
            // holds the buttons, the middle the target times, the right the medal and best time.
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
                GUI.Label(new Rect(825, 175, 300, 100), "02:20:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
                GUI.Label(new Rect(825, 375, 300, 100), "02:45:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl30time);

            GUI.DrawTexture(new Rect(1150,600,400,100), selectTex, ScaleMode.ScaleToFit, true, 0);

            // The tint covers the icons and buttons below and is reset to white before the medals,
            // which keep their own colours.
            GUI.color = new Color(0, 0.6f, 1, 1);
            GUI.DrawTexture (new Rect (262, 150, 150, 150), unpause, ScaleMode.ScaleToFit, true, 0);
			GUI.DrawTexture (new Rect (262, 350, 150, 150), menusymbol, ScaleMode.ScaleToFit, true, 0);
			GUI.DrawTexture (new Rect (262, 550, 150, 150), restartsymbol, ScaleMode.ScaleToFit, true, 0);
				
            // Empty-text buttons cover each icon row, so a mouse click acts directly, without the
            // highlight.
            if (GUI.Button(new Rect(165, 150, 350, 150), string.Empty)) //this loads the play menu
            {
                SceneManager.LoadSceneAsync("playmenu");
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
            
            if (GlobalCont.control.lvl30purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl30green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl30blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
            }
            // The frame is 15 units taller and 5 higher than its button so it surrounds the row;
            // nothing shows while neutral.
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
            // Any mouse motion hides the highlight, returns to neutral and skips the stick and
            // arrow handling for that frame.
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
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }
                if (CanGo)
                {
                    // Down cycles neutral, resume, menu, restart, resume; for example, from menu
                    // it sets restart and clears menu and CanGo.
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

                // Because the down step cleared CanGo, one frame cannot step both down and up.
                if (CanGo)
                {
                    // Up cycles resume, restart, menu, resume; there is no case for neutral, so
                    // the first move must be down.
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
                // Stepping re-arms only when LeftJoyY reads exactly 0, so a held stick moves one
                // row per push; if the axis reads 0 while an arrow is pressed, each press moves
                // one row.
                if (joyY == 0)
                {
                    CanGo = true;
                }
            }
            // Runs every frame while the menu is open, regardless of the mouse, storing any lower
            // timer value and its text.
            if (Timer.timer < GlobalCont.control.lvl30best)
            {
                GlobalCont.control.lvl30best = Timer.timer;
                GlobalCont.control.lvl30time = Timer.niceTime;
            }
            // Medals only upgrade: above 165.009 purple is set unless green or blue is held; above
            // 140.009 up to 165.009 green replaces purple unless green or blue is held; at or
            // below 140.009 blue is set and the others cleared. Example: 150 with only purple held
            // sets green and clears purple.
            if (Timer.timer > 165.009f)
            {
                if (GlobalCont.control.lvl30green == false && GlobalCont.control.lvl30blue == false)
                {
                    GlobalCont.control.lvl30purple = true;
                }
            }
            else if (Timer.timer <= 165.009f && Timer.timer > 140.009f)
            {
                if (GlobalCont.control.lvl30green == false && GlobalCont.control.lvl30blue == false)
                {
                    GlobalCont.control.lvl30green = true;
                    GlobalCont.control.lvl30purple = false;
                }
            }
            else if (Timer.timer <= 140.009f)
            {
                GlobalCont.control.lvl30blue = true;
                GlobalCont.control.lvl30green = false;
                GlobalCont.control.lvl30purple = false;
            }
        }
    }

    void LateUpdate()
    {
        // Not gated by lvlend, but the row flags are only set in Update's lvlend branch, so a
        // press does nothing earlier; LateUpdate runs after Update, so it sees this frame's
        // highlight.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume)
            {
                SceneManager.LoadSceneAsync("playmenu");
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
