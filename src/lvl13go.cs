/*
 * Runs the finish-and-results flow of a level. When the object tagged Player1 enters the trigger,
 * the level is marked finished, and two seconds later the component switches into its end state.
 * In that state, Update moves a keyboard or joystick highlight over three slots and records a
 * better time and a medal flag in the shared GlobalCont.control store. OnGUI draws the results
 * panel and its mouse buttons, and LateUpdate acts on the highlighted slot when select or Return
 * is pressed. While MenuGoTo.Pause is set, OnGUI also draws the medal targets, the best time and
 * the earned medal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class lvl13go : MonoBehaviour
{

    /// <summary>
    /// Played once the two-second delay after finishing has passed.
    /// </summary>
    public AudioSource ending;
    public Texture tex;
    public Texture tex2;
    public Texture tex3;
    public Texture unpause;
    public Texture menusymbol;
    public Texture restartsymbol;
    public Texture selectTex;

    /// <summary>
    /// Gate for the end state. Only ShowScore sets it, and all results drawing, navigation and
    /// record updates check it first.
    /// </summary>
    bool lvlend;

    /// <summary>
    /// When true, OnGUI draws the highlight over the selected slot; any mouse movement clears it
    /// again.
    /// </summary>
    bool show;
    bool menu;
    bool resume;
    bool restart;
    /// <summary>
    /// True while no slot is selected; the first down input then selects the top slot.
    /// </summary>
    bool neutral;
    /// <summary>
    /// Latch that limits joystick navigation to one step per push. A move clears it, and it is set
    /// again only when the vertical stick axis reads exactly zero.
    /// </summary>
    bool CanGo;
    public Font f;


    /// <summary>
    /// Delays the end state by two seconds after the trigger, then starts the ending audio and sets
    /// lvlend so Update and OnGUI switch to the results screen.
    /// </summary>
    IEnumerator ShowScore()
    {
        yield return new WaitForSeconds(2f);
        ending.Play();
        lvlend = true;

    }

    // Use this for initialization
    void Start()
    {
        // All selection flags start cleared with neutral set, so the select handling in LateUpdate
        // matches no slot until Update has moved the highlight after the level ends.
        show = false;
        resume = false;
        menu = false;
        restart = false;

        neutral = true;
        CanGo = true;

        lvlend = false;

    }

    /// <summary>
    /// Only a collider whose object is tagged Player1 finishes the level; each such entry starts
    /// its own ShowScore coroutine.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player1")
        {
            GlobalCont.control.lvl15finish = true;
            StartCoroutine(ShowScore());
        }
    }

    void OnGUI()
    {
        // The scale is the screen size divided by the virtual size vW by vH, so every rect below
        // is laid out in that virtual space; a screen half as wide as vW draws each rect at half
        // width.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((Screen.width) / GlobalCont.control.vW, (Screen.height) / GlobalCont.control.vH, 1)); // scales all gui elements by screen size
        // A lower depth draws this GUI over GUI from scripts with a higher depth.
        GUI.depth = -2000;

        GUI.skin.font = f;

        // The pause overlay repeats the medal targets, best time and earned medal from the results
        // panel, but without buttons.
        if (MenuGoTo.Pause == true)
        {
            GUI.DrawTexture(new Rect(675f, 150f, 100f, 100f), tex, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825f, 175f, 300f, 100f), "01:20:00");
            GUI.DrawTexture(new Rect(675f, 350f, 100f, 100f), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825f, 375f, 300f, 100f), "01:45:00");
            GUI.DrawTexture(new Rect(675f, 550f, 100f, 100f), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825f, 575f, 300f, 100f), "__:__:__");

            // best
            GUI.Label(new Rect(1245f, 600f, 500f, 500f), GlobalCont.control.lvl15time);

            // All medals share one rect and are drawn purple, then green, then blue, so if several
            // flags were set the later texture covers the earlier one.
            if (GlobalCont.control.lvl15purple)
            {
                GUI.DrawTexture(new Rect(1200f, 250f, 300f, 300f), tex3, ScaleMode.ScaleToFit, true, 0);
            }

            if (GlobalCont.control.lvl15green)
            {
                GUI.DrawTexture(new Rect(1200f, 250f, 300f, 300f), tex2, ScaleMode.ScaleToFit, true, 0);
            }

            if (GlobalCont.control.lvl15blue)
            {
                GUI.DrawTexture(new Rect(1200f, 250f, 300f, 300f), tex, ScaleMode.ScaleToFit, true, 0);
            }
        }

        if (lvlend)
        {

            // Each panel box is drawn three times at the same rect, layering its background three
            // deep.
            GUI.Box(new Rect(125f, 130f, 425f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125f, 130f, 425f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125f, 130f, 425f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650f, 0f, 450f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650f, 0f, 450f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650f, 0f, 450f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(1150f, 200f, 400f, 500f), string.Empty);
            GUI.Box(new Rect(1150f, 200f, 400f, 500f), string.Empty);
            GUI.Box(new Rect(1150f, 200f, 400f, 500f), string.Empty);
            GUI.DrawTexture(new Rect(675f, 150f, 100f, 100f), tex, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825f, 175f, 300f, 100f), "01:20:00");
            GUI.DrawTexture(new Rect(675f, 350f, 100f, 100f), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825f, 375f, 300f, 100f), "01:45:00");
            GUI.DrawTexture(new Rect(675f, 550f, 100f, 100f), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825f, 575f, 300f, 100f), "__:__:__");

            // best
            GUI.Label(new Rect(1245f, 625f, 500f, 100f), GlobalCont.control.lvl15time);
            // This selectTex strip frames the best-time label and is drawn whatever the selection.
            GUI.DrawTexture(new Rect(1150f, 600f, 400f, 100f), selectTex, ScaleMode.ScaleToFit, true, 0);

            // The blue tint applies to the three symbols and the buttons drawn after it, until the
            // reset to white.
            GUI.color = new Color(0f, 0.6f, 1f, 1f);
            GUI.DrawTexture(new Rect(262f, 150f, 150f, 150f), unpause, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect(262f, 350f, 150f, 150f), menusymbol, ScaleMode.ScaleToFit, true, 0);
            GUI.DrawTexture(new Rect(262f, 550f, 150f, 150f), restartsymbol, ScaleMode.ScaleToFit, true, 0);

            // The buttons have empty labels and sit over the symbols, so a mouse click on a slot
            // loads the same scene as choosing that slot with select in LateUpdate.
            if (GUI.Button(new Rect(165f, 150f, 350f, 150f), string.Empty))
            {
                SceneManager.LoadSceneAsync("lvl13");
            }

            if (GUI.Button(new Rect(165f, 350f, 350f, 150f), string.Empty))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }

            if (GUI.Button(new Rect(165f, 550f, 350f, 150f), string.Empty))
            {
                // Reloads whatever scene is active by its build index rather than by name.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }

            // Reset so the medal textures and highlight below draw untinted.
            GUI.color = Color.white;

            if (GlobalCont.control.lvl15purple)
            {
                GUI.DrawTexture(new Rect(1200f, 250f, 300f, 300f), tex3, ScaleMode.ScaleToFit, true, 0);
            }

            if (GlobalCont.control.lvl15green)
            {
                GUI.DrawTexture(new Rect(1200f, 250f, 300f, 300f), tex2, ScaleMode.ScaleToFit, true, 0);
            }

            if (GlobalCont.control.lvl15blue)
            {
                GUI.DrawTexture(new Rect(1200f, 250f, 300f, 300f), tex, ScaleMode.ScaleToFit, true, 0);
            }

            // Each highlight rect starts 5 units above its button and is 15 units taller, so it
            // frames the button.
            if (show == true)
            {
                if (resume == true)
                {
                    GUI.DrawTexture(new Rect(165f, 145f, 350f, 165f), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
                else if (menu == true)
                {
                    GUI.DrawTexture(new Rect(165f, 345f, 350f, 165f), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
                else if (restart == true)
                {
                    GUI.DrawTexture(new Rect(165f, 545f, 350f, 165f), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
            }
        }
    }

    /// <summary>
    /// Polls input every frame but acts only in the end state; the best-time and medal checks below
    /// also run on every frame of that state.
    /// </summary>
    void Update()
    {

        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");

        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        if (lvlend)
        {
            // Any mouse motion drops the selection back to neutral with the highlight hidden, so
            // the mouse and the highlight are never active together.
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
                // Any stick deflection or arrow press shows the highlight, even before a slot is
                // chosen.
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }

                if (CanGo)
                {
                    // Down cycles neutral to resume, resume to menu, menu to restart and restart
                    // back to resume. Each branch clears CanGo, so the up block below is skipped
                    // in a frame where down already moved.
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


                if (CanGo)
                {
                    // Up cycles resume to restart, restart to menu and menu to resume. From
                    // neutral it does nothing, so the first move must be down.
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

                // With the keyboard alone joyY stays 0. CanGo then resets in the same frame, and
                // each arrow press moves exactly one slot.
                if (joyY == 0)
                {
                    CanGo = true;
                }

            }

            // Keeps the lowest finishing time seen as the best and copies its display string
            // alongside.
            if (Timer.timer < GlobalCont.control.lvl15best)
            {

                GlobalCont.control.lvl15best = Timer.timer;
                GlobalCont.control.lvl15time = Timer.niceTime;

            }


            // Example: a timer of 90 falls in the middle band and sets green unless green or blue
            // is already set. A timer of 70 sets blue, and 120 sets purple only when no better
            // medal exists.
            if (Timer.timer > 105.009f)
            {

                // This guard means a purple award never replaces an earlier green or blue flag;
                // the same guard keeps green from replacing blue.
                if (!GlobalCont.control.lvl15green && !GlobalCont.control.lvl15blue)
                {
                    GlobalCont.control.lvl15purple = true;
                }

            }
            else if (Timer.timer <= 105.009f && Timer.timer > 80.009f)
            {

                if (!GlobalCont.control.lvl15green && !GlobalCont.control.lvl15blue)
                {
                    GlobalCont.control.lvl15green = true;
                    GlobalCont.control.lvl15purple = false;
                }

            }
            else if (Timer.timer <= 80.009f)
            {
                // The fastest band always wins, clearing the lower flags so only blue remains.
                GlobalCont.control.lvl15blue = true;
                GlobalCont.control.lvl15green = false;
                GlobalCont.control.lvl15purple = false;
            }



        }

    }

    /// <summary>
    /// Runs after Update in the same frame, so a select press acts on the slot as Update left it.
    /// </summary>
    void LateUpdate()
    {
        // Nothing happens when no slot is selected, as in the neutral state or after mouse
        // movement.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {

            if (resume)
            {
                SceneManager.LoadSceneAsync("lvl13");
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
