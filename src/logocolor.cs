/*
 * Tints this object's sprite once at start with a random color from seven fixed choices.
 */
using UnityEngine;

public class logocolor : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    private Color[] colors = { Color.red, Color.white, Color.blue, Color.green, Color.yellow, Color.magenta, Color.cyan };

    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        // Range's integer upper bound is exclusive, giving indices 0 to 6.
        spriteRenderer.color = colors[Random.Range(0, colors.Length)];
    }

}
