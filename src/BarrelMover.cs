/*
 * Slides each barrel left every physics step at one shared static speed; zero speed freezes them
 * all.
 */
using UnityEngine;

public class BarrelMover : MonoBehaviour
{
    public static float speed;

    private void FixedUpdate()
    {
        if (speed > 0)
        {
            transform.position += Vector3.left * speed * Time.fixedDeltaTime;
        }
    }
}
