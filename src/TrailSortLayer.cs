/*
 * Puts this object's trail renderer on the "Player" sorting layer every frame.
 */
using UnityEngine;

public class TrailSortLayer : MonoBehaviour
{

    TrailRenderer tr;

    void Update()
    {
        tr = GetComponent<TrailRenderer>();
        tr.sortingLayerName = "Player";
    }
}
