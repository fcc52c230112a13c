/*
 * Runs the end-of-level flow and results screen. When Player1 enters the trigger, the level is
 * marked finished and a coroutine waits two seconds, plays the ending sound and sets lvlend. From
 * then on, Update reads stick, arrow-key and mouse input to move a highlight over three entries,
 * and each frame refreshes the stored best time and medal flags in GlobalCont.control from Timer.
 * OnGUI draws the panels, target times, medal and buttons. LateUpdate loads a scene for the
 * highlighted entry when select or Return is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl34go : MonoBehaviour
{
    //SCORE SHIT!

    public AudioSource ending;
    /// <summary>
    /// tex goes with the first target time and the blue flag, tex2 with the second time and green,
    /// and tex3 with the blank time and purple.
    /// </summary>
    public Texture tex, tex2, tex3;


    /// <summary>
    /// Icons for the three end-screen entries. selectTex is used both as the highlight frame and as
    /// the backdrop behind the best time.
    /// </summary>
    public Texture unpause, menusymbol, restartsymbol, selectTex;

    public Font f;

    /// <summary>
    /// Set only by ShowScore. It gates the end-screen block in OnGUI and all of the work in Update.
    /// </summary>
    bool lvlend;
    /// <summary>
    /// show decides whether the highlight is drawn. Every transition sets one of resume, menu or
    /// restart and clears another, and mouse movement clears all three, so at most one is ever
    /// true.
    /// </summary>
    bool show, menu, resume, restart;
    /// <summary>
    /// True until the first downward step picks an entry. Mouse movement sets it true again.
    /// </summary>
    bool neutral;
    /// <summary>
    /// Debounce for the stick. It is cleared after each step and set again only once joyY returns
    /// to exactly 0, so holding the stick moves one entry, not one per frame.
    /// </summary>
    bool CanGo;

    /// <summary>
    /// The two-second wait lets the level play on before the sound and the results screen appear.
    /// </summary>
    IEnumerator ShowScore()
    {
        yield return new WaitForSeconds(2f);
        ending.Play();
        lvlend = true;
    }

    /// <summary>
    /// Clears every flag so a freshly loaded scene starts with no selection and the end screen
    /// hidden.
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

    /// <summary>
    /// Each entry by a Player1-tagged object starts its own ShowScore coroutine.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player1") // If the Player.
        {
            GlobalCont.control.lvl33finish = true; // Save that the level is finished.
            StartCoroutine(ShowScore());
        }
    }

    void OnGUI()
    {
        // Layout below uses fixed virtual coordinates, scaled to the real screen by the ratio of
        // Screen size to vW and vH.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));
        // A lower depth draws this GUI above OnGUI output from scripts with a higher depth.
        GUI.depth = -2000;
        GUI.skin.font = f;


        // The pause view shows the three target times, the stored best time and the earned medal,
        // but no buttons.
        if (MenuGoTo.Pause == true)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0.0F);
            GUI.Label(new Rect(825, 175, 300, 100), "03:20:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0.0F);
            GUI.Label(new Rect(825, 375, 300, 100), "03:45:00");

            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0.0F);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");


            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl33time);



            // All three medals share one rect. If several flags were true, the one drawn last,
            // blue, would end up on top.
            if (GlobalCont.control.lvl33purple == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0.0F);
            }
            if (GlobalCont.control.lvl33green == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0.0F);
            }
            if (GlobalCont.control.lvl33blue == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0.0F);
            }


        }

        if (lvlend == true)
        {
            // The same empty Box is drawn three times per panel, so the box backgrounds stack.
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), string.Empty);

            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), string.Empty);

            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);
            GUI.Box(new Rect(1150, 200, 400, 500), string.Empty);


            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0.0F);
            GUI.Label(new Rect(825, 175, 300, 100), "03:20:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0.0F);
            GUI.Label(new Rect(825, 375, 300, 100), "03:45:00");

            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0.0F);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");


            // The best time sits 25 units lower here than in the pause view.
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl33time);
            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.ScaleToFit, true, 0.0F);


            // The blue tint applies to the icons and buttons drawn until the colour is reset.
            GUI.color = new Color(0F, 0.6f, 1F, 1F);

            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause, ScaleMode.ScaleToFit, true, 0.0F);
            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol, ScaleMode.ScaleToFit, true, 0.0F);
            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol, ScaleMode.ScaleToFit, true, 0.0F);


            // Mouse clicks act here directly; keyboard and stick choices go through LateUpdate.
            // The first entry loads the scene named lvl34.
            if (GUI.Button(new Rect(165, 150, 350, 150), string.Empty))
            {
                // PAUSE
                SceneManager.LoadSceneAsync("lvl34");
            }

            if (GUI.Button(new Rect(165, 350, 350, 150), string.Empty))
            {
                // MENU
                SceneManager.LoadSceneAsync("playmenu");
            }
            // Reloads the current scene by build index, synchronously, unlike the other two
            // entries.
            if (GUI.Button(new Rect(165, 550, 350, 150), string.Empty))
            {
                // RESTART
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

            }

            // Reset so the medal and highlight textures draw in their own colours.
            GUI.color = Color.white;

            if (GlobalCont.control.lvl33purple == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0.0F);
            }
            if (GlobalCont.control.lvl33green == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0.0F);
            }
            if (GlobalCont.control.lvl33blue == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0.0F);
            }

            // The highlight rect is 5 units taller above and below the button it frames.
            if (show == true)
            {
                if (resume == true)
                {

                    GUI.DrawTexture(new Rect(165, 145, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0.0F);

                }

                else if (menu == true)
                {

                    GUI.DrawTexture(new Rect(165, 345, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0.0F);

                }
                else if (restart == true)
                {

                    GUI.DrawTexture(new Rect(165, 545, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0.0F);

                }
            }
        }

    }

    void Update()
    {

        // Axes are read every frame but used only after lvlend is set.
        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");

        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        if (lvlend == true)
        {

            // Any mouse movement drops the highlight and returns to neutral, so the next down step
            // starts again at the first entry.
            if (mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0) // MOUSE
            {
                show = false;
                neutral = true;
                resume = false;
                menu = false;
                restart = false;
            }

            else
            {

                // Any stick deflection or arrow press makes the highlight visible again.
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow)) // KEYBOARD
                {
                    show = true;
                }


                if (CanGo == true)
                {
                    // Down cycles neutral to resume, resume to menu, menu to restart, and restart
                    // back to resume.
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

                if (CanGo == true)
                {
                    // Up cycles resume to restart, restart to menu, and menu to resume. From
                    // neutral it does nothing, so the first step must be downward.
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

                // With the stick at rest joyY is 0 every frame, so each arrow-key press steps
                // exactly once even though keys never clear CanGo themselves.
                if (joyY == 0)
                {
                    CanGo = true;
                }
            }

            // SCORE LOAD

            if (Timer.timer < GlobalCont.control.lvl33best)
            {
                // Runs every frame after the level ends. Once the best time equals Timer.timer,
                // the comparison fails and nothing is rewritten.
                GlobalCont.control.lvl33best = Timer.timer;
                GlobalCont.control.lvl33time = Timer.niceTime;
            }

            // Medals only upgrade. For example, a time of 210 sets green and clears purple, and a
            // later time of 230 leaves green in place because green is already true. A time of
            // 200.009 or less always sets blue and clears the other two.
            if (Timer.timer > 225.009f)
            {
                if (GlobalCont.control.lvl33green == false && GlobalCont.control.lvl33blue == false)
                    GlobalCont.control.lvl33purple = true;
            }

            else if (Timer.timer <= 225.009f && Timer.timer > 200.009f)
            {
                if (GlobalCont.control.lvl33green == false && GlobalCont.control.lvl33blue == false)
                {
                    GlobalCont.control.lvl33green = true;
                    GlobalCont.control.lvl33purple = false;
                }
            }

            else if (Timer.timer <= 200.009f)
            {
                GlobalCont.control.lvl33blue = true;
                GlobalCont.control.lvl33green = false;
                GlobalCont.control.lvl33purple = false;
            }
        }
    }

    /// <summary>
    /// Not gated on lvlend, but resume, menu and restart can only become true inside Update's
    /// lvlend branch, so nothing loads before the end screen.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume == true)
            {
                SceneManager.LoadSceneAsync("lvl34");
            }

            else if (menu == true)
            {
                SceneManager.LoadSceneAsync("playmenu");
            }

            else if (restart == true)
            {
                // Same synchronous reload as the restart button.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
        }
    }
}
