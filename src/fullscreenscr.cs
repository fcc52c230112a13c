using UnityEngine;

/// <summary>
/// Whether the game runs fullscreen; FScreenButt toggles it.
/// </summary>
public class fullscreenscr : MonoBehaviour {

    public static bool full;
}
