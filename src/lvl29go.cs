/*
 * Handles the finish of one stage. A collider tagged Player1 entering this trigger sets
 * lvl28finish, and two seconds later the ending sound plays and the results screen opens. While
 * the screen is up, Update moves a three-entry selection from stick, arrow-key and mouse input. It
 * also keeps the best Timer.timer in lvl28best and lvl28time and grants one medal flag. OnGUI
 * reads those flags to draw, and LateUpdate or a clicked button loads the chosen scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl29go : MonoBehaviour
{

    /// <summary>
    /// Started by ShowScore after its delay.
    /// </summary>
    public AudioSource ending;

    /// <summary>
    /// tex goes with lvl28blue, tex2 with lvl28green and tex3 with lvl28purple, both in the
    /// reference rows and in the medal slot.
    /// </summary>
    public Texture tex;
    public Texture tex2;
    public Texture tex3;

    /// <summary>
    /// Icons for the top, middle and bottom result entries.
    /// </summary>
    public Texture unpause;
    public Texture menusymbol;
    public Texture restartsymbol;

    public Texture selectTex;

    public Font f;

    /// <summary>
    /// Stays false until ShowScore sets it. It gates the result panel, every step of Update and,
    /// through the selection flags, LateUpdate.
    /// </summary>
    bool lvlend;

    /// <summary>
    /// Selection state read by OnGUI and LateUpdate: resume, menu and restart are exclusive,
    /// neutral marks no choice, and CanGo limits the stick to one step per push.
    /// </summary>
    bool show;
    bool menu; bool resume; bool restart;
    bool neutral;
    bool CanGo;

    /// <summary>
    /// The two-second wait runs before the panel appears and the ending sound starts.
    /// </summary>
    IEnumerator ShowScore()
    {
        yield return new WaitForSeconds(2f);

        ending.Play();
        lvlend = true;
    }

    void Start()
    {
        show = false;
        resume = false; menu = false; restart = false;
        neutral = true; CanGo = true;

        lvlend = false;
    }

    /// <summary>
    /// The finish flag is written at once. Entering again starts another coroutine.
    /// </summary>
    void OnTriggerEnter(Collider col)

    {

        if (col.gameObject.tag == "Player1")

            {

               GlobalCont.control.lvl28finish = true;

                StartCoroutine(ShowScore());

            }



    }

    void OnGUI()
    {

        // Maps virtual vW by vH coordinates to the real screen so the fixed Rects fit any
        // resolution.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));

        GUI.depth = -2000;
       GUI.skin.font = f;

        // The paused view repeats the reference times, best time and medal, with no buttons.
        if (MenuGoTo.Pause)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "02:00:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:20:00");

            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl28time);

            // Same rect for every medal, so blue drawn last wins if several flags are set.
            if (GlobalCont.control.lvl28purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl28green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl28blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
            }
        }
        if (lvlend)
        {
            // Three identical boxes per column deepen their background. Left holds the buttons,
            // middle the times, right the medal and best time.
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);

            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);

            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);

            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "02:00:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:20:00");

            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl28time);

            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.StretchToFill, true, 0);

            // The tint covers the icons and buttons only, since the colour returns to white before
            // the medals.
            GUI.color = new Color(0, 0.6f, 1, 1);

            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol, ScaleMode.StretchToFill, true, 0);

            // Top loads lvl29, middle loads playmenu, bottom reloads the current build index. Each
            // acts on a mouse click regardless of the highlighted entry.
            if (GUI.Button(new Rect(165, 150, 350, 150), string.Empty))
            {
                SceneManager.LoadSceneAsync("lvl29");
            }

            if (GUI.Button(new Rect(165, 350, 350, 150), string.Empty))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }

            if (GUI.Button(new Rect(165, 550, 350, 150), string.Empty))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }

            GUI.color = Color.white;

            if (GlobalCont.control.lvl28purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl28green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl28blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
            }

            // Nothing is framed while neutral, even with show set.
            if (show)
            {
                if(resume)
                {
                    GUI.DrawTexture(new Rect(165, 145, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
                }
                else if(menu)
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
        float joyX = Input.GetAxis ("LeftJoyX");
        float joyY = Input.GetAxis ("LeftJoyY");
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        if (lvlend)
        {

			// Mouse movement drops the selection and hides the frame, and skips stick and key
			// handling for that frame.
			if ( mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0)
			{
				show = false;
				neutral = true;
				resume = false; menu = false; restart = false;
			}
		
		
			else 
			{
            // Stick deflection or arrow keys make the frame visible.
            if ( joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.DownArrow))
            {
                show = true;
            }

            // Down cycles neutral, resume, menu, restart and back to resume. CanGo then stays
            // false until the stick is released.
            if (CanGo)
            {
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

            // Up cycles resume, restart, menu, resume. From neutral there is no up branch, so the
            // first move must be down.
            if (CanGo)
            {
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

            // An exact zero re-arms stepping, which also lets each arrow-key press move once while
            // the stick rests.
            if(joyY == 0)
            {
                CanGo = true;
            }

        }
            // Checked every frame of the results. Only a strictly lower time replaces lvl28best
            // and its text lvl28time.
            if (Timer.timer < GlobalCont.control.lvl28best)
            {
                GlobalCont.control.lvl28best = Timer.timer;
                GlobalCont.control.lvl28time = Timer.niceTime;
            }

            // The bands here are over 140.009 purple, over 120.009 up to 140.009 green, and at or
            // below 120.009 blue. A held green or blue blocks the two lower awards. Example: 130
            // with nothing held gives green. 110 always gives blue and clears the others.
            if (Timer.timer > 140.009f)
            {
                if (!GlobalCont.control.lvl28green && !GlobalCont.control.lvl28blue)
                {
                    GlobalCont.control.lvl28purple = true;
                }
            }
            else if ((Timer.timer <= 140.009f) && (Timer.timer > 120.009f))
            {
                if (!GlobalCont.control.lvl28green && !GlobalCont.control.lvl28blue)
                {
                    GlobalCont.control.lvl28green = true;
                    GlobalCont.control.lvl28purple = false;
                }
            }
            else if (Timer.timer <= 120.009f)
            {
                GlobalCont.control.lvl28blue = true;
                GlobalCont.control.lvl28green = false;
                GlobalCont.control.lvl28purple = false;
            }

        }
    }

    /// <summary>
    /// Runs after Update each frame, so a selection changed this frame is confirmed with the same
    /// press. The scenes loaded match the three buttons in OnGUI.
    /// </summary>
    void LateUpdate()
    {
        if(Input.GetButtonDown("select") || (Input.GetKeyDown(KeyCode.Return)))
		{
            if(resume)
            {
                SceneManager.LoadSceneAsync("lvl29");
            }
            else if(menu)
            {
                SceneManager.LoadSceneAsync("playmenu");
            }
            else if(restart)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
    }
}
