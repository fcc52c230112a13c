using UnityEngine;

/// <summary>
/// Set by the world back button and cleared when a world is picked.
/// </summary>
public class MenuPickCounter : MonoBehaviour {

    public static bool showGlitch;
}
