/*
 * Runs the finish sequence for a timed level. When an object tagged "Player1" enters this trigger,
 * it marks lvl6finish on the shared GlobalCont.control, waits two seconds in a coroutine, plays
 * the ending sound and then sets lvlend. Once lvlend is set, Update moves a three-entry selection
 * (resume, menu, restart) with the stick or arrow keys, records a new best time from Timer and
 * picks one of three medal flags. OnGUI draws the result panel, and LateUpdate acts on the select
 * button or Return. The pause overlay in OnGUI reads the same lvl6 fields, so it shows the stored
 * best time and medal whenever MenuGoTo.Pause is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class lvl4_1go : MonoBehaviour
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
    /// Set only by ShowScore; it gates the end panel in OnGUI and all of Update's work.
    /// </summary>
    bool lvlend;

    /// <summary>
    /// show turns the highlight frame on; resume, menu, restart and neutral form a one-hot
    /// selection in which neutral means nothing is picked yet.
    /// </summary>
    bool show;
    bool menu;
    bool resume;
    bool restart;
    bool neutral;
    /// <summary>
    /// Latch that lets the stick move the selection one step per push; it is cleared on each move
    /// and set again only when the vertical stick reads exactly zero.
    /// </summary>
    bool CanGo;

    /// <summary>
    /// The two-second wait delays both the ending sound and the end panel after the trigger fires.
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
    /// Only the tag "Player1" counts; each such entry starts another ShowScore coroutine, which
    /// plays the sound again and sets lvlend again.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player1")
        {
            GlobalCont.control.lvl6finish = true;
            StartCoroutine(ShowScore());
        }
    }

    void OnGUI()
    {


        // Scales the GUI from a virtual vW by vH layout to the real screen, so every Rect below is
        // in virtual units.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((Screen.width / GlobalCont.control.vW), (Screen.height / GlobalCont.control.vH), 1));
        // A lower depth draws this GUI above OnGUI calls that have a higher depth.
        GUI.depth = -2000;

        GUI.skin.font = f;


        if (MenuGoTo.Pause == true)
        {
            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex);
            GUI.Label(new Rect(825, 175, 300, 100), "00:38:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2);
            GUI.Label(new Rect(825, 375, 300, 100), "00:45:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 600, 500, 500), GlobalCont.control.lvl6time);



            // All three medal textures share one Rect, so when several flags are true the later
            // draw wins: blue over green over purple.
            if (GlobalCont.control.lvl6purple == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3);
            }
            if (GlobalCont.control.lvl6green == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2);
            }
            if (GlobalCont.control.lvl6blue == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex);
            }
        }

        if (lvlend == true)
        {
            // Each box is drawn three times over the same Rect, so the skin's box background is
            // layered three deep.
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");
            GUI.Box(new Rect(125, 130, 425, GlobalCont.control.vH), "");

            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");
            GUI.Box(new Rect(650, 0, 450, GlobalCont.control.vH), "");

            GUI.Box(new Rect(1150, 200, 400, 500), "");
            GUI.Box(new Rect(1150, 200, 400, 500), "");
            GUI.Box(new Rect(1150, 200, 400, 500), "");

            GUI.DrawTexture(new Rect(675, 150, 100, 100), tex);
            GUI.Label(new Rect(825, 175, 300, 100), "00:38:00");
            GUI.DrawTexture(new Rect(675, 350, 100, 100), tex2);
            GUI.Label(new Rect(825, 375, 300, 100), "00:45:00");
            GUI.DrawTexture(new Rect(675, 550, 100, 100), tex3);
            GUI.Label(new Rect(825, 575, 300, 100), "__:__:__");
            GUI.Label(new Rect(1245, 625, 500, 100), GlobalCont.control.lvl6time);


            // Frame behind the best-time label at 1245, 625.
            GUI.DrawTexture(new Rect(1150, 600, 400, 100), selectTex);



            // Tints the three icons and the transparent buttons; it is reset to white below so the
            // medal and highlight draw untinted.
            GUI.color = new Color(0, 0.6f, 1, 1);
            GUI.DrawTexture(new Rect(262, 150, 150, 150), unpause);
            GUI.DrawTexture(new Rect(262, 350, 150, 150), menusymbol);
            GUI.DrawTexture(new Rect(262, 550, 150, 150), restartsymbol);

            if (GUI.Button(new Rect(165, 150, (350), 150), ""))
            {
                SceneManager.LoadSceneAsync("tut2");

            }
            if (GUI.Button(new Rect(165, 350, (350), 150), ""))
            {
                SceneManager.LoadSceneAsync("playmenu");

            }
            if (GUI.Button(new Rect(165, 550, (350), 150), ""))
            {
                // Restart reloads the current scene by build index, synchronously, unlike the two
                // async loads above.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

            }
            GUI.color = Color.white;


            if (GlobalCont.control.lvl6purple == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex3);
            }
            if (GlobalCont.control.lvl6green == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex2);
            }
            if (GlobalCont.control.lvl6blue == true)
            {
                GUI.DrawTexture(new Rect(1200, 250, 300, 300), tex);
            }

            // The highlight Rect starts 5 units above its button and is 15 taller, e.g. 145 to 310
            // around the resume button at 150 to 300.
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


    void Update()
    {


        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        // Until ShowScore finishes none of this runs, so the selection stays neutral and
        // LateUpdate has nothing to act on.
        if (lvlend == true)
        {
            // Any mouse motion drops the selection back to neutral and hides the highlight,
            // leaving the mouse to use the GUI buttons directly.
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
                // Stick motion on either axis or an arrow press shows the highlight, but only
                // vertical input moves it.
                if ((joyX < 0f || joyY < 0f) || joyX > 0f || joyY > 0f || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    show = true;
                }



            // Down cycles neutral to resume, then menu, restart and back to resume; clearing CanGo
            // stops the up block below from undoing the move in the same frame.
            if (CanGo == true)
                {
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

            // Up cycles resume to restart to menu to resume; there is no branch for neutral, so
            // pressing up from neutral only shows the highlight without choosing an entry.
            if (CanGo == true)
            {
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
            // Arrow keys use GetKeyDown, so with the stick centred the latch is freed at the end
            // of the same frame and each key press moves one step; a held stick moves once until
            // it returns to zero.
            if (joyY == 0f)
                {
                    CanGo = true;
                }
            }



            // Runs every frame after the end; lvl6best only ever decreases, and lvl6time keeps the
            // formatted text of that same run.
            if (Timer.timer < GlobalCont.control.lvl6best)
            {
                GlobalCont.control.lvl6best = Timer.timer;
                GlobalCont.control.lvl6time = Timer.niceTime;
            }


        // Medals come from the current Timer.timer, not lvl6best, and never downgrade: purple is
        // set only if no better flag is set, and green only if blue and green are both unset.
        if (Timer.timer > 45.009f)
        {
            if (GlobalCont.control.lvl6green == false && GlobalCont.control.lvl6blue == false)
            {
               GlobalCont.control.lvl6purple = true;
            }

        }
        else if (Timer.timer <= 45.009f && Timer.timer > 38.009f)
        {
            // E.g. a timer of 40.0 lands here and sets green, but if blue was earned before, the
            // guard leaves blue in place.
            if (GlobalCont.control.lvl6green == false && GlobalCont.control.lvl6blue == false)
            {
                GlobalCont.control.lvl6green = true;
                GlobalCont.control.lvl6purple = false;
            }
        }
        else if (Timer.timer <= 38.009f)
        {
            // At or under 38.009, e.g. 38.005, blue is always set and the other two flags are
            // cleared.
            GlobalCont.control.lvl6blue = true;
            GlobalCont.control.lvl6green = false;
            GlobalCont.control.lvl6purple = false;

        }
    }
    }

    /// <summary>
    /// Select or Return acts on whichever entry is chosen; with none chosen it does nothing.
    /// </summary>
    void LateUpdate()
    {

        // GetButtonDown and GetKeyDown fire once per press, so a held key does not trigger
        // repeated loads.
        if (Input.GetButtonDown("select") || Input.GetKeyDown(KeyCode.Return))
        {
            if (resume == true)
            {
                SceneManager.LoadSceneAsync("tut2");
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
