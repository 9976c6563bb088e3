/*
 * Controls the player's flap. The body stays kinematic until the first tap or click; after that,
 * each press sets an upward velocity, and barrels spawn and move. Hitting a collider tagged
 * Terrain or Barrel ends the run: it swaps the game scene for the death scene, stops and clears
 * the barrels, and sets their shared speed to zero.
 */
using UnityEngine;

public class Fly : MonoBehaviour
{
    private Rigidbody2D rb;
    [SerializeField] private float velocity = 1;
    private bool pressHandled = true;
    [SerializeField] private GameObject gameObj;
    private BarrelSpawner barrelSpawner;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.bodyType = RigidbodyType2D.Kinematic;
        // This needs a scene object named BarrelClones that carries a BarrelSpawner; if that
        // object is absent, this lookup throws.
        barrelSpawner = GameObject.Find("BarrelClones").GetComponent<BarrelSpawner>();
    }

    /// <summary>
    /// A press sets pressHandled false, and the next frame's changeKinematic switches the body to
    /// Dynamic and starts barrels.
    /// </summary>
    void Update()
    {
        changeKinematic();
        if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetKeyDown(KeyCode.Mouse0))
        {
            pressHandled = false;
            // The velocity is replaced rather than added to, so every flap gives the same lift
            // whatever the current fall speed.
            rb.velocity = Vector2.up * velocity;
            barrelSpawner.shouldSpawn = true;
        }
    }

    void changeKinematic()
    {
        if (!pressHandled)
        {
            BarrelMover.speed = 1;
            barrelSpawner.shouldSpawn = true;
            rb.bodyType = RigidbodyType2D.Dynamic;
            pressHandled = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Terrain" || other.gameObject.tag == "Barrel")
        {
            Destroy(gameObj);
            ScenesManager.OpenScene("Death_Scene");
            ScenesManager.CloseScene("In_Game");

            if (barrelSpawner != null)
            {
                barrelSpawner.enabled = false;
                barrelSpawner.shouldSpawn = false;
                barrelSpawner.ClearAll();
            }
            BarrelMover.speed = 0;
        }
    }
}
