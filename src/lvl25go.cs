/*
 * Drives a level's finish sequence: a Player1 trigger marks the level done in GlobalCont.control,
 * and after a two-second coroutine delay the ending sound plays and the results screen opens. Once
 * lvlend is set, Update keeps the best time and medal flags current and steps a highlight through
 * three options using the stick or arrow keys. OnGUI renders both this screen and a pause overlay
 * from the same shared fields, and LateUpdate carries out the highlighted option on select or
 * Return.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl25go : MonoBehaviour
{
    public AudioSource ending;
    public Texture tex, tex2, tex3, unpause, menusymbol, restartsymbol, selectTex;
    public Font f;
    /// <summary>
    /// Turns on the results screen, navigation and score updates; set only by ShowScore.
    /// </summary>
    private bool lvlend;
    /// <summary>
    /// resume, menu and restart are mutually exclusive choices, neutral marks no choice yet, and
    /// show controls the highlight frame.
    /// </summary>
    private bool show, menu, resume, restart, neutral;
    /// <summary>
    /// Prevents a held stick from stepping more than once; it resets when the vertical axis returns
    /// to zero.
    /// </summary>
    private bool CanGo;

    /// <summary>
    /// The two-second wait separates touching the trigger from the sound and results panel
    /// appearing.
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

    /// <summary>
    /// lvl24finish is written immediately, before the delayed results screen.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player1")
        {
            GlobalCont.control.lvl24finish = true;
            StartCoroutine(ShowScore());
        }
    }

    void OnGUI()
    {
        // Maps the fixed vW by vH layout onto the real screen size for all GUI calls below.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,
                                   new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));

        // Negative depth keeps this GUI in front of layers with higher depth values.
        GUI.depth = -2000;
        GUI.skin.font = f;

        // While paused, lists target times beside medal icons along with the stored best time and
        // current medal.
        if (MenuGoTo.Pause)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "01:32:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:00:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl24time);
            // Each flag draws into one shared rectangle; blue is drawn last, so it would sit on
            // top if more than one flag were true.
            if (GlobalCont.control.lvl24purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl24green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl24blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
            }
        }

        if (lvlend)
        {
            //back
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            // Repeating each box three times at one rectangle stacks its background.
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);

            //icons and times
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "01:32:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:00:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.StretchToFill, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            //your time
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl24time);
            // Fixed frame around the player's time, shown whether or not a choice is highlighted.
            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.StretchToFill, true, 0);

            // The blue tint covers the three option icons and their buttons; white is restored
            // before the medal is drawn.
            GUI.color = new Color(0, 0.6f, 1, 1);
            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol, ScaleMode.StretchToFill, true, 0);
            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol, ScaleMode.StretchToFill, true, 0);
            // Invisible buttons over the icons let a mouse click act immediately; this one loads
            // the scene named lvl25.
            if (GUI.Button(new Rect(165, 150, 350, 150), string.Empty))
            {
                SceneManager.LoadSceneAsync("lvl25");
            }
            // back to main menu
            if (GUI.Button(new Rect(165, 350, 350, 150), string.Empty))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }

            //Restart the level
            if (GUI.Button(new Rect(165, 550, 350, 150), string.Empty))
            {
                // Uses the active scene's build index to reload it, loading synchronously.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }

            GUI.color = Color.white;

            if (GlobalCont.control.lvl24purple)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl24green)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.StretchToFill, true, 0);
            }
            if (GlobalCont.control.lvl24blue)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.StretchToFill, true, 0);
            }

            // The highlight rectangles extend a few units beyond each button; none is drawn while
            // neutral.
            if (show)
            {
                //resume
                if (resume)
                {
                    GUI.DrawTexture(new Rect(165, 145, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
                }
                //main menu
                else if (menu)
                {
                    GUI.DrawTexture(new Rect(165, 345, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
                }
                //restart
                else if (restart)
                {
                    GUI.DrawTexture(new Rect(165, 545, 350, 165), selectTex, ScaleMode.StretchToFill, true, 0);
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
            // Moving the mouse resets the choice to neutral and hides the highlight, so Return
            // then does nothing until stick or arrows are used again.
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
                // Stick movement or an arrow press shows the highlight even if no step is taken
                // this frame.
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }
                if (CanGo)
                {
                    // Down cycle: neutral to resume, resume to menu, menu to restart, restart back
                    // to resume; two presses from neutral select menu.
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
                // CanGo is already false after a down step, so up cannot also apply this frame. Up
                // goes resume to restart to menu to resume and leaves neutral unchanged.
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
                // Keyboard presses leave joyY at zero, so CanGo reopens in the same frame and each
                // press counts once; the stick must return to exactly zero before the next step.
                if (joyY == 0)
                {
                    CanGo = true;
                }
            }

            // A faster time overwrites the stored best and its display string; equal times do not.
            if (Timer.timer < GlobalCont.control.lvl24best)
            {
                GlobalCont.control.lvl24best = Timer.timer;
                GlobalCont.control.lvl24time = Timer.niceTime;
            }

            // Example: 100 lies between 92.009 and 120.009, giving green and clearing purple if no
            // green or blue is held; 80 gives blue and clears the others unconditionally; 130
            // gives purple only when nothing better is held, so medals only move up.
            if (Timer.timer > 120.009f)
            {
                if (!GlobalCont.control.lvl24green && !GlobalCont.control.lvl24blue)
                {
                    GlobalCont.control.lvl24purple = true;
                }
            }
            else if (Timer.timer <= 120.009f && Timer.timer > 92.009f)
            {
                if (!GlobalCont.control.lvl24green && !GlobalCont.control.lvl24blue)
                {
                    GlobalCont.control.lvl24green = true;
                    GlobalCont.control.lvl24purple = false;
                }
            }
            else if (Timer.timer <= 92.009f)
            {
                GlobalCont.control.lvl24blue = true;
                GlobalCont.control.lvl24green = false;
                GlobalCont.control.lvl24purple = false;
            }
        }
    }
    void LateUpdate()
    {
        // Acts only on a chosen option, and those flags are set only after lvlend, so presses
        // before the results screen or in the neutral state have no effect.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume)
            {
                SceneManager.LoadSceneAsync("lvl25");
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
