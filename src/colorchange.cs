using UnityEngine;

/// <summary>
/// On the player. Entering a trigger that carries purpchangescript turns the player's light to
/// col1; the colour walls open by it.
/// </summary>
public class colorchange : MonoBehaviour {

    public Light lt;
    public Color col1;

    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<purpchangescript>() != null)
        {
            lt.color = col1;
        }
    }
}
