/*
 * Shows on-screen control hints while the game is not paused, switching between a joystick hint
 * and a mouse-and-spacebar hint depending on which input moved most recently.
 */
using UnityEngine;

public class TrainingGUI : MonoBehaviour
{
    public Texture tex2;
    public Texture tex3;
    public Texture tex4;
    public Texture spacebar;

    bool show;

    // Use this for initialization
    void Start()
    {
        show = false;
    }

    void OnGUI()
    {
        // Scales GUI coordinates by the screen size divided by GlobalCont's virtual size, so the
        // Rects below are placed in that virtual space.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / GlobalCont.control.vW, Screen.height / GlobalCont.control.vH, 1.0f));
        GUI.depth = -1000;
        GUI.color = Color.white;
        if (MenuGoTo.Pause == false)
        {
            if (show)
            {
                GUI.DrawTexture(new Rect(150, 300, 150, 150), tex3);
            }
            else
            {
                GUI.DrawTexture(new Rect(30, 500, 60, 160), tex4);
                GUI.DrawTexture(new Rect(100, 215, 256, 256), spacebar);
            }
        }
    }

    void Update()
    {
        float joyX = Input.GetAxis("LeftJoyX");
        float joyY = Input.GetAxis("LeftJoyY");
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        // Mouse motion is checked first, so if both move in one frame the mouse hint wins; with no
        // motion at all, show keeps its last value.
        if (mouseX < 0 || mouseY < 0 || mouseX > 0 || mouseY > 0)
        {
            show = false;
        }
        else if (joyX < 0 || joyY < 0 || joyX > 0 || joyY > 0)
        {
            show = true;
        }
    }
}
