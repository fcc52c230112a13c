/*
 * Handles the end of a timed level. A collider tagged "Player1" entering this trigger sets
 * lvl5finish on the shared GlobalCont.control and starts a coroutine that, two seconds later,
 * plays the ending sound and raises lvlend. From then on, Update drives a keyboard and stick
 * selection over three entries, keeps the lowest Timer value as the level's best and assigns a
 * purple, green or blue medal flag. OnGUI draws the buttons, reference times and medal, and
 * LateUpdate turns a select press into a scene load. OnGUI also draws a reduced panel from the
 * stored lvl5 values while MenuGoTo.Pause is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl4go : MonoBehaviour {

    /// <summary>
    /// Played once per ShowScore run, when the end panel appears.
    /// </summary>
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
    /// False until ShowScore completes; nothing in Update runs before that.
    /// </summary>
    bool lvlend;

    /// <summary>
    /// Turns the drawn highlight on or off; it is kept separate from the selection so that mouse
    /// motion can hide the frame.
    /// </summary>
    bool show;
    bool menu;
    bool resume;
    bool restart;
    /// <summary>
    /// True only while no entry is chosen; Start and any mouse movement return the selection to it.
    /// </summary>
    bool neutral;
    /// <summary>
    /// Stick repeat latch: one step per push, released when LeftJoyY reads exactly 0.
    /// </summary>
    bool CanGo;

    IEnumerator ShowScore()
    {
        yield return new WaitForSeconds(2);
        ending.Play();
        lvlend = true;
    }

    /// <summary>
    /// Start clears the selection to neutral with the latch open, so the first down input picks
    /// resume.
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


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player1")
        {
            // Each trigger entry starts ShowScore again, so repeated entries play the sound again.
            GlobalCont.control.lvl5finish = true;
            StartCoroutine(ShowScore());
        }
    }

    void OnGUI()
    {


        // The scale is the screen size divided by the virtual size, e.g. a 3840 wide screen on a
        // 1920 wide virtual layout gives 2.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((Screen.width / GlobalCont.control.vW), (Screen.height / GlobalCont.control.vH), 1));
        GUI.depth = -2000;

        GUI.skin.font = f;


        // The pause view shows the reference times of 33 and 40 seconds next to the medal textures
        // and the stored best time.
        if (MenuGoTo.Pause == true)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex);
            GUI.Label(new Rect(825, 175, 300, 100), "00:33:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2);
            GUI.Label(new Rect(825, 375, 300, 100), "00:40:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl5time);



            // All three medals use the same Rect, so the last true flag drawn covers the others.
            if (GlobalCont.control.lvl5purple == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3);
            }
            if (GlobalCont.control.lvl5green == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2);
            }
            if (GlobalCont.control.lvl5blue == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex);
            }
        }

        // End panel: the left column holds the three action buttons, the middle the reference
        // times, and the right the best time and medal.
        if (lvlend == true)
        {
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");

            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");

            GUI.Box(new Rect(1150, 200, 400, 500), "");
            GUI.Box(new Rect(1150, 200, 400, 500), "");
            GUI.Box(new Rect(1150, 200, 400, 500), "");

            // The labels match the thresholds in Update: 33 for blue, 40 for green, none for
            // purple.
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex);
            GUI.Label(new Rect(825, 175, 300, 100), "00:33:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2);
            GUI.Label(new Rect(825, 375, 300, 100), "00:40:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl5time);


            // Backdrop under the best-time label.
            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex);



            // Light blue tint for the icons and the empty-label buttons; they share positions, so
            // each icon sits inside its button.
            GUI.color = new Color(0, 0.6f, 1, 1);
            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause);
            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol);
            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol);

            // Mouse clicks go straight to a scene load without touching the selection flags.
            if (GUI.Button(new Rect(165, 150, (350), 150), ""))
            {
                // Resume here loads the scene "lvl4" asynchronously, the same target as
                // LateUpdate's resume.
                SceneManager.LoadSceneAsync("lvl4");

            }
            if (GUI.Button(new Rect(165, 350, (350), 150), ""))
            {
                SceneManager.LoadSceneAsync("playmenu");

            }
            if (GUI.Button(new Rect(165, 550, (350), 150), ""))
            {
                // Reloads the active scene by build index.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

            }
            // Back to white so that later textures are not tinted.
            GUI.color = Color.white;


            if (GlobalCont.control.lvl5purple == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3);
            }
            if (GlobalCont.control.lvl5green == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2);
            }
            if (GlobalCont.control.lvl5blue == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex);
            }

            // Only the chosen entry gets the frame; with neutral, nothing is drawn even if show is
            // true.
            if (show == true)
            {
                if (resume == true)
                {
                    GUI.DrawTexture(new Rect(165, 145, (350), 165), selectTex);

                }
                else if (menu == true)
                {
                    GUI.DrawTexture(new Rect(165, 345, (350), 165), selectTex);

                }
                else if (restart == true)
                {
                    GUI.DrawTexture(new Rect(165, 545, (350), 165), selectTex);

                }
            }
        }

    }


    /// <summary>
    /// Reads the left stick and mouse axes once per frame; the mouse overrides the stick whenever
    /// both move.
    /// </summary>
    void Update()
    {


        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        if (lvlend == true)
        {
            // Any nonzero mouse axis resets the selection to neutral and hides the frame, and
            // because of the else below, no stick or key input is handled that frame.
            if ((mouseX < 0f || mouseY < 0f) || (mouseX > 0f || mouseY > 0f))
            {
                show = false;
                neutral = true;
                resume = false;
                menu = false;
                restart = false;
            }
            else
            {
                // Any direction on the left stick or an arrow press makes the highlight visible.
                if ((joyX < 0f || joyY < 0f) || joyX > 0f || joyY > 0f || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }



                if (CanGo == true)
                {
                    // Down input: neutral goes to resume, and each later step goes resume, menu,
                    // restart, resume.
                    if ((joyY < 0f) || (Input.GetKeyDown(KeyCode.DownArrow)))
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

                // Checked after the down block; since a move there clears CanGo, only one step
                // happens per frame.
                if (CanGo == true)
                {
                    // Up input reverses the cycle: resume to restart, restart to menu, menu to
                    // resume; from neutral it changes nothing.
                    if ((joyY > 0f) || (Input.GetKeyDown(KeyCode.UpArrow)))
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
                // Requires the stick to be back at exactly 0, so a stick resting slightly off
                // centre keeps the latch closed.
                if (joyY == 0f)
                {
                    CanGo = true;
                }
            }



            // Keeps the smallest timer seen since the end and stores Timer.niceTime beside it for
            // the labels.
            if (Timer.timer < GlobalCont.control.lvl5best)
            {
                GlobalCont.control.lvl5best = Timer.timer;
                GlobalCont.control.lvl5time = Timer.niceTime;
            }


            // Bands: above 40.009 is purple, above 33.009 up to 40.009 is green, and at or under
            // 33.009 is blue; e.g. 35.2 falls in the green band.
            if (Timer.timer > 40.009f)
            {
                if (GlobalCont.control.lvl5green == false && GlobalCont.control.lvl5blue == false)
                {
                    GlobalCont.control.lvl5purple = true;
                }

            }
            else if (Timer.timer <= 40.009f && Timer.timer > 33.009f)
            {
                // The guard skips this if green or blue is already set, so an earlier blue is
                // never replaced by green.
                if (GlobalCont.control.lvl5green == false && GlobalCont.control.lvl5blue == false)
                {
                    GlobalCont.control.lvl5green = true;
                    GlobalCont.control.lvl5purple = false;
                }
            }
            else if (Timer.timer <= 33.009f)
            {
                // Blue has no guard and overrides any earlier flag.
                GlobalCont.control.lvl5blue = true;
                GlobalCont.control.lvl5green = false;
                GlobalCont.control.lvl5purple = false;

            }


        }
    }

    /// <summary>
    /// Runs after Update, so a step and a select in the same frame use the new selection.
    /// </summary>
    void LateUpdate()
    {

        // With no entry selected, a press falls through all three branches and nothing loads.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume == true)
            {
                SceneManager.LoadSceneAsync("lvl4");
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
