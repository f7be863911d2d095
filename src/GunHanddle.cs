using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    public static GunHanddle instance;

    void Awake()
    {
        instance = this;
    }

    // Fires along the player's view: a deer's "Head" collider takes a head shot, any other of its
    // colliders a body shot. A miss does nothing.
    public void Shoot()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            DeerAI deer = hit.collider.GetComponentInParent<DeerAI>();
            if (deer == null)
                return;
            if (hit.collider.tag == "Head")
                deer.BulletHitHead();
            else
                deer.BulletHit();
        }
    }
}
