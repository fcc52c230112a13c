/*
 * Camera zoom toggle held in the static zin: true narrows Camera.main's field of view toward 65,
 * false widens it toward 85, at 20 degrees per second. Start seeds zin from
 * GlobalCont.control.camerastart, and zin then flips on Space or on an invisible IMGUI button
 * drawn only while MenuGoTo.Pause is false, with icon textures laid over it.
 */
using UnityEngine;

public class camzoom : MonoBehaviour {

    public Rect zoomrect = new Rect(0, 300, 125, 125);

    public Texture tex;
    public Texture texout;
    public Texture ButTex;

    public static bool zin;

    public Font f;


	// Use this for initialization
	void Start ()
    {


        if (GlobalCont.control.camerastart == false)
        {
            zin = false;
        }
        else if (GlobalCont.control.camerastart == true)
        {
            zin = true;
        }



    }

    
    void OnGUI()
    {



        if (!MenuGoTo.Pause)
        {
            // Scales every GUI rect from the virtual vW by vH layout to the real screen; on a
            // screen exactly twice vW wide, each x and width doubles.
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1));

            // A depth of -1500 draws these controls above GUI from scripts with a higher depth.
            GUI.depth = -1500;

            GUI.color = new Color(0.0f, 0.6f, 1.0f, 1.0f);



            GUI.skin.font = f;


            // The button has no label; it is only the clickable area, and the textures drawn after
            // it provide the visuals.
            if (GUI.Button(zoomrect, string.Empty))
            {
                if (zin)
                {
                    zin = false;
                }
                else if (!zin)
                {
                    zin = true;
                }
            }



            // Clears MenuGoTo.canClick whenever the pointer is over the zoom button.
            if (zoomrect.Contains(Event.current.mousePosition))
            {
                MenuGoTo.canClick = false;
            }

            GUI.color = Color.white;

            if (zin)
            {
                GUI.DrawTexture(new Rect(20, 323, 80, 80), tex);
            }
            else if (!zin)
            {
                GUI.DrawTexture(new Rect(20, 323, 80, 80), texout);
            }
            GUI.DrawTexture(new Rect(0, 270, 120, 180), ButTex);

        }
    }



    // Update is called once per frame
    void Update () {

        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (zin == true)
            {
                zin = false;
            }
            else if (zin == false)
            {
                zin = true;
            }
        }


        if (zin == false)
        {
            // The step can pass the limit by one frame: at 84.9 with deltaTime 0.02 the field of
            // view ends at 85.3, then stops changing.
            if (Camera.main.fieldOfView < 85)
            {
                Camera.main.fieldOfView += 20 * Time.deltaTime;
            }
        }
        else if (zin == true)
        {
            if (Camera.main.fieldOfView > 65)
            {
                Camera.main.fieldOfView -= 20 * Time.deltaTime;
            }
        }



    }
}
