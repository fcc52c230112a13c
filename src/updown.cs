/*
 * Moves this object back and forth along z between inter and outer, at speed units per second.
 */
using UnityEngine;

public class updown : MonoBehaviour
{
    public float speed = 5f;
    public float inter = -5f;
    public float outer = 5f;

    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y,
        PingPong(speed * Time.time, inter, outer));
    }

    private float PingPong(float t, float minLength, float maxLength)
    {
        // With the defaults this is PingPong(t, 10) - 5; at t = 12 that gives 8 - 5 = 3.
        return Mathf.PingPong(t, maxLength - minLength) + minLength;
    }
}
