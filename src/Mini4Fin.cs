/*
 * Runs the end of this mini level. When an object tagged "Player1" enters the trigger, it marks
 * the level finished in GlobalCont.control and starts a two-second coroutine; that coroutine sets
 * lvlend, which turns on a results screen drawn in OnGUI. From then on Update reads Timer every
 * frame to keep the best time and medal flags current, and moves a three-row selection with the
 * stick or arrow keys. LateUpdate then acts on that selection when select or Return is pressed.
 * The private bools are the state these methods share, and OnGUI also draws the medal table
 * whenever MenuGoTo.Pause is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mini4Fin : MonoBehaviour {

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
    /// Set only by ShowScore; it gates the results screen in OnGUI and all of the selection and
    /// scoring work in Update.
    /// </summary>
    private bool lvlend;
    /// <summary>
    /// True when the highlight frame should be drawn over the selected row; stick or arrow input
    /// sets it and any mouse motion clears it.
    /// </summary>
    private bool show;
    /// <summary>
    /// menu, resume and restart name the selected row. Every transition in Update sets one and
    /// clears the previous, so at most one is true. neutral means no row has been picked since the
    /// screen opened or the mouse last moved.
    /// </summary>
    private bool menu;
    private bool resume;
    private bool restart;
    private bool neutral;
    /// <summary>
    /// Debounces the stick. A row change clears it, and it returns only when LeftJoyY reads exactly
    /// 0, so holding the stick moves one row instead of one row per frame.
    /// </summary>
    private bool CanGo;

    /// <summary>
    /// Waits two seconds of scaled game time after the finish, then plays the ending sound and
    /// opens the results screen.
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
        // Starting in neutral makes the first Down press select the top row rather than the
        // second.
        neutral = true;
        CanGo = true;
        lvlend = false;
    }

    void OnTriggerEnter(Collider col)
    {
        // The finish flag is written at once, while the results screen waits for the coroutine's
        // delay.
        if (col.gameObject.tag == "Player1")
        {
            GlobalCont.control.mini4finish = true;
            StartCoroutine(ShowScore());
        }
    }

    void OnGUI()
    {
        // Maps the virtual vW by vH layout onto the real screen, so every Rect below is in virtual
        // units; for example, with vW at 960 on a 1920-pixel-wide screen, each x is doubled.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1f));

        // A lower depth draws above OnGUI output from scripts with a higher depth.
        GUI.depth = -2000;

        GUI.skin.font = f;

        // While paused, draws the medal table: each medal texture beside its time label, the
        // stored best time, and the earned medal drawn large.
        if (MenuGoTo.Pause)
        {
            GUI.DrawTexture(new Rect(675.0f, 150.0f, 100.0f, 100.0f), tex);
            GUI.Label(new Rect(825.0f, 175.0f, 300.0f, 100.0f), "00:40:00");
            GUI.DrawTexture(new Rect(675.0f, 350.0f, 100.0f, 100.0f), tex2);
            GUI.Label(new Rect(825.0f, 375.0f, 300.0f, 100.0f), "00:45:00");
            GUI.DrawTexture(new Rect(675.0f, 550.0f, 100.0f, 100.0f), tex3);
            GUI.Label(new Rect(825.0f, 575.0f, 300.0f, 100.0f), "__:__:__");
            GUI.Label(new Rect(1245.0f, 600.0f, 500.0f, 500.0f), "" + GlobalCont.control.mini4time);
            // These checks do not exclude each other and share one rect, so a later texture would
            // cover an earlier one if more than one flag were set.
            if (GlobalCont.control.mini4purple)
            {
                GUI.DrawTexture(new Rect(1200.0f, 250.0f, 300.0f, 300.0f), tex3);
            }
            if (GlobalCont.control.mini4green)
            {
                GUI.DrawTexture(new Rect(1200.0f, 250.0f, 300.0f, 300.0f), tex2);
            }
            if (GlobalCont.control.mini4blue)
            {
                GUI.DrawTexture(new Rect(1200.0f, 250.0f, 300.0f, 300.0f), tex);
            }
        }
        // Results screen: background panels, the medal table, three icon buttons on the left and
        // the earned medal on the right.
        if (lvlend)
        {
            GUI.Box(new Rect(125.0f, 130.0f, 425.0f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125.0f, 130.0f, 425.0f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(125.0f, 130.0f, 425.0f, GlobalCont.control.vH), string.Empty);

            GUI.Box(new Rect(650.0f, 0.0f, 450.0f,GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650.0f, 0.0f, 450.0f, GlobalCont.control.vH), string.Empty);
            GUI.Box(new Rect(650.0f, 0.0f, 450.0f, GlobalCont.control.vH), string.Empty);

            GUI.Box(new Rect(1150.0f, 200.0f, 400.0f, 500.0f), string.Empty);
            GUI.Box(new Rect(1150.0f, 200.0f, 400.0f, 500.0f), string.Empty);
            GUI.Box(new Rect(1150.0f, 200.0f, 400.0f, 500.0f), string.Empty);
            
            GUI.DrawTexture(new Rect(675.0f, 150.0f, 100.0f, 100.0f), tex);
            GUI.Label(new Rect(825.0f, 175.0f, 300.0f, 100.0f), "00:40:00");
            GUI.DrawTexture(new Rect(675.0f, 350.0f, 100.0f, 100.0f), tex2);
            GUI.Label(new Rect(825.0f, 375.0f, 300.0f, 100.0f), "00:45:00");
            GUI.DrawTexture(new Rect(675.0f, 550.0f, 100.0f, 100.0f), tex3);
            GUI.Label(new Rect(825.0f, 575.0f, 300.0f, 100.0f), "__:__:__");
            GUI.Label(new Rect(1245.0f, 625.0f, 500.0f, 100.0f), "" + GlobalCont.control.mini4time);
            GUI.DrawTexture(new Rect(1150.0f, 600.0f, 400.0f, 100.0f), selectTex);

            // The tint covers the icons and the invisible buttons below until it is reset to
            // white.
            GUI.color = new Color(0, 0.6f, 1f, 1f);
            GUI.DrawTexture(new Rect(262.0f, 150.0f, 150.0f, 150.0f), unpause);
            GUI.DrawTexture(new Rect(262.0f, 350.0f, 150.0f, 150.0f), menusymbol);
            GUI.DrawTexture(new Rect(262.0f, 550.0f, 150.0f, 150.0f), restartsymbol);

            // Rows sit at y 150, 350 and 550. The highlight rects drawn later start 5 higher and
            // are 15 taller, so each frame overhangs its button. Clicking here loads "mini5", the
            // same scene LateUpdate loads for the resume row.
            if (GUI.Button(new Rect(165.0f, 150.0f, 350.0f, 150.0f), string.Empty))
            {
                SceneManager.LoadSceneAsync("mini5");
            }
            if (GUI.Button(new Rect(165.0f, 350.0f, 350.0f, 150.0f), string.Empty))
            {
                SceneManager.LoadSceneAsync("playmenu");
            }
            if (GUI.Button(new Rect(165.0f, 550.0f, 350.0f, 150.0f), string.Empty))
            {
                // Reloads the current scene by build index, synchronously, unlike the two async
                // loads above.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            // Resets the tint so the medal textures that follow are drawn untinted.
            GUI.color = Color.white;

            if (GlobalCont.control.mini4purple)
            {
                GUI.DrawTexture(new Rect(1200.0f, 250.0f, 300.0f, 300.0f), tex3);
            }
            if (GlobalCont.control.mini4green)
            {
                GUI.DrawTexture(new Rect(1200.0f, 250.0f, 300.0f, 300.0f), tex2);
            }
            if (GlobalCont.control.mini4blue)
            {
                GUI.DrawTexture(new Rect(1200.0f, 250.0f, 300.0f, 300.0f), tex);
            }
            // Only stick or key selection gets a frame; using the mouse hides it, because Update
            // clears show on any mouse motion.
            if (show)
            {
                if (resume)
                {
                    GUI.DrawTexture(new Rect(165.0f, 145.0f, 350.0f, 165.0f), selectTex);
                }
                else if (menu)
                {
                    GUI.DrawTexture(new Rect(165.0f, 345.0f, 350.0f, 165.0f), selectTex);
                }
                else if (restart)
                {
                    GUI.DrawTexture(new Rect(165.0f, 545.0f, 350.0f, 165.0f), selectTex);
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

        // Nothing here runs before lvlend, so the selection flags keep their Start values and
        // LateUpdate's select press has no effect until the results appear.
        if (lvlend)
        {
            // Any nonzero mouse delta resets the selection to neutral and hides the frame, and
            // stick and key input are skipped for that frame.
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
                // Any stick deflection on either axis, or an arrow press, shows the frame even
                // when no row changes.
                if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0 || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }
                if (CanGo)
                {
                    // Down steps from neutral to resume, then to menu, then to restart, and wraps
                    // back to resume; each step clears CanGo.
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
                if (CanGo)
                {
                    // Up runs the cycle the other way (resume to restart to menu to resume) and
                    // does nothing from neutral. A Down move has already cleared CanGo, so Up and
                    // Down cannot both act in one frame.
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
                // Arrow keys use GetKeyDown and are gated by the same CanGo, so they act once per
                // press as long as LeftJoyY stays at 0.
                if (joyY == 0)
                {
                    CanGo = true;
                }
            }
            // Checked every frame while the results are up: whenever Timer.timer is below the
            // stored best, both the number and the text from Timer.niceTime replace it.
            if (Timer.timer < GlobalCont.control.mini4best)
            {
                GlobalCont.control.mini4best = Timer.timer;
                GlobalCont.control.mini4time = Timer.niceTime;
            }
            // Tiers: above 45.009 earns purple, above 40.009 up to 45.009 earns green, and 40.009
            // or less earns blue. Purple and green are set only while neither green nor blue is,
            // and blue clears both. So with blue stored, a 42.5 run keeps blue, but with purple
            // stored, 42.5 switches to green.
            if (Timer.timer > 45.009f)
            {
                if (!GlobalCont.control.mini4green && !GlobalCont.control.mini4blue)
                {
                    GlobalCont.control.mini4purple = true;
                }
            }
            else if (Timer.timer <= 45.009f && Timer.timer > 40.009f)
            {
                if (!GlobalCont.control.mini4green && !GlobalCont.control.mini4blue)
                {
                    GlobalCont.control.mini4green = true;
                    GlobalCont.control.mini4purple = false;
                }
            }
            else if (Timer.timer <= 40.009f)
            {
                GlobalCont.control.mini4blue = true;
                GlobalCont.control.mini4green = false;
                GlobalCont.control.mini4purple = false;
            }
        }
    }
    void LateUpdate()
    {
        // Runs after this frame's Update has moved the selection. Select or Return loads the
        // chosen row's scene and does nothing while neutral.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume)
            {
                SceneManager.LoadSceneAsync("mini5");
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
