using UnityEngine;

/// <summary>
/// The pause in each level. Escape pauses and resumes; while paused, scaled time stops.
/// </summary>
public class MenuGoTo : MonoBehaviour {

    public static bool Pause;
    // camzoom clears it while the pointer is over its button.
    public static bool canClick;

    void Start()
    {
        Pause = false;
        canClick = true;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Pause = !Pause;
            Time.timeScale = Pause ? 0f : 1f;
        }
    }
}
