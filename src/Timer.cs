using UnityEngine;

/// <summary>
/// Counts the level in game time, so a pause stops it. niceTime is minutes:seconds:hundredths,
/// the form in which the results screens write their targets.
/// </summary>
public class Timer : MonoBehaviour {

    public static float timer;
    public static string niceTime;

    void Start()
    {
        timer = 0;
    }

    void Update()
    {
        timer += Time.deltaTime;
        int minutes = (int)(timer / 60);
        int seconds = (int)(timer % 60);
        int hundredths = (int)(timer * 100) % 100;
        niceTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundredths);
    }
}
