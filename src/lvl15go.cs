/*
 * Shows an end-of-level results screen and lets the player pick what to load next. When a collider
 * tagged Player1 enters this trigger, lvl17finish is set on GlobalCont.control and ShowScore plays
 * the ending sound and sets lvlend after a two-second delay. From then on, Update does three
 * things each frame: it moves a highlighted choice among resume, menu and restart from stick,
 * arrow-key and mouse input; it records a better Timer result; and it sets one of the purple,
 * green or blue flags. OnGUI draws the panel and highlight from that shared state, and LateUpdate
 * loads a scene on select or Return.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl15go : MonoBehaviour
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
    /// Set only by ShowScore, after its delay; gates the results panel in OnGUI and all input and
    /// score handling in Update.
    /// </summary>
    bool lvlend;
    /// <summary>
    /// True after any stick deflection or arrow key press, false again after any mouse motion;
    /// OnGUI draws the highlight only while it is true.
    /// </summary>
    bool show;
    /// <summary>
    /// Update's transitions always turn one choice flag on and another off, or clear all three, so
    /// at most one of menu, resume and restart is true at a time.
    /// </summary>
    bool menu;
    bool resume;
    bool restart;

    /// <summary>
    /// True while nothing is chosen; only the down direction leaves this state, landing on resume.
    /// </summary>
    bool neutral;
    /// <summary>
    /// Stick debounce: each step clears it, and it is re-armed only when joyY reads exactly 0, so a
    /// held stick moves one step rather than one per frame.
    /// </summary>
    bool CanGo;

    /// <summary>
    /// WaitForSeconds counts scaled time, so the panel and input handling start two seconds after
    /// contact rather than at once.
    /// </summary>
    IEnumerator ShowScore()
    {
        yield return new WaitForSeconds(2);

        ending.Play();
        lvlend = true;

    }

    /// <summary>
    /// lvlend false keeps Update's input and score logic and the results panel off until the
    /// trigger fires.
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
    /// Each entry by a Player1 collider starts another ShowScore coroutine, and each one sets
    /// lvlend and plays the sound again after its own delay.
    /// </summary>
    void OnTriggerEnter(Collider col)
    { 
        if(col.gameObject.tag == "Player1")
        {
            GlobalCont.control.lvl17finish = true;
            StartCoroutine(ShowScore());
        }
    }

    void OnGUI()
    {
        // Scales the GUI by Screen.width over vW and Screen.height over vH, so every Rect below is
        // given in that virtual vW by vH layout.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1.0f));
        // A lower depth draws above OnGUI output from scripts with higher depth values.
        GUI.depth = -2000;

        GUI.skin.font = f;
        // Pause overlay: three textures with their time labels, the stored best-time string, and
        // the texture matching whichever flag is set.
        if (MenuGoTo.Pause == true)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 175, 300, 100), "02:00:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:30:00");

            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl17time);
            // All three flag textures share one rect, so if several flags were set the last drawn
            // (blue, then green, then purple) would show on top.
            if (GlobalCont.control.lvl17purple == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl17green == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            }

            if (GlobalCont.control.lvl17blue == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
            }

        }



        if (lvlend == true)
        {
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
            GUI.Label(new Rect(825, 175, 300, 100), "02:00:00");

            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 375, 300, 100), "02:30:00");

            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3, ScaleMode.ScaleToFit, true, 0);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");

            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl17time);

            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex, ScaleMode.ScaleToFit, true, 0);

            // The tint covers the three icons and the buttons; resetting to white afterwards keeps
            // the rank texture and highlight untinted.
            GUI.color = new Color(0, 0.6f, 1, 1f);
            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause, ScaleMode.ScaleToFit, true, 0);

            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol, ScaleMode.ScaleToFit, true, 0);

            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol, ScaleMode.ScaleToFit, true, 0);

            // The buttons have no label and sit over the icon rows, so a mouse click loads a scene
            // directly, independent of the highlighted choice.
            if (GUI.Button(new Rect(165, 150, 350, 150), string.Empty))
            {
                SceneManager.LoadSceneAsync("lvl15");
            }

            if (GUI.Button(new Rect(165, 350, 350, 150), string.Empty))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }

            if (GUI.Button(new Rect(165, 550, 350, 150), string.Empty))
            {
                // Reloads whatever scene is active by its build index.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            GUI.color = Color.white;

            if (GlobalCont.control.lvl17purple == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3, ScaleMode.ScaleToFit, true, 0);
            }
            if (GlobalCont.control.lvl17green == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2, ScaleMode.ScaleToFit, true, 0);
            }

            if (GlobalCont.control.lvl17blue == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex, ScaleMode.ScaleToFit, true, 0);
            }

            // The highlight rect is slightly taller than its button (165 against 150) and starts 5
            // units higher, framing the chosen row.
            if (show == true)
            {
                if (resume == true)
                {
                    GUI.DrawTexture(new Rect(165, 145, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
                else if (menu == true)
                {
                    GUI.DrawTexture(new Rect(165, 345, 350, 165), selectTex, ScaleMode.ScaleToFit, true, 0);
                }
                else if (restart == true)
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


        if (lvlend == true)
        {
            // Mouse axes report movement since the last frame, so a still mouse reads 0 and
            // control falls through to the stick and arrow-key branch.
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
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0|| Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }

                if (CanGo == true)
                {
                    // Down cycles neutral to resume, resume to menu, menu to restart, and restart
                    // back to resume.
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

                if (CanGo == true)
                {
                    // Up cycles resume to restart, restart to menu, and menu to resume; from
                    // neutral nothing matches, so the first step must be down.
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

                // Arrow keys also clear CanGo, but with the stick at rest joyY is 0 here in the
                // same frame, so each key press moves exactly one step.
                if (joyY == 0)
                {
                    CanGo = true;
                }
            }

            // Runs every frame while lvlend is set; a smaller Timer.timer replaces both the
            // numeric best and its display string.
            if (Timer.timer < GlobalCont.control.lvl17best)
            {
                GlobalCont.control.lvl17best = Timer.timer;
                GlobalCont.control.lvl17time = Timer.niceTime;


            }
                
            // Worked example: timer 130 falls in the middle band and sets green unless green or
            // blue is already set; 100 always sets blue and clears the rest; 160 sets purple only
            // if neither other flag is set. Flags therefore only move toward blue.
            if (Timer.timer > 150.009f)
            {
                if (GlobalCont.control.lvl17green == false && GlobalCont.control.lvl17blue == false)
                {
                    GlobalCont.control.lvl17purple = true;
                }
            }
            else if (Timer.timer <= 150.009f && Timer.timer > 120.009f)
            {
                if (GlobalCont.control.lvl17green == false && GlobalCont.control.lvl17blue == false)
                {

                    GlobalCont.control.lvl17green = true;
                    GlobalCont.control.lvl17purple = false;
                }
            }
            else if (Timer.timer <= 120.009f)
            {
                GlobalCont.control.lvl17blue = true;
                GlobalCont.control.lvl17green = false;
                GlobalCont.control.lvl17purple = false;
            }
        }

    }

    /// <summary>
    /// Runs even before lvlend, but all choice flags are false until the player moves the
    /// selection, so select does nothing until then or after mouse motion.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume == true)
            {
                SceneManager.LoadSceneAsync("lvl15");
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
