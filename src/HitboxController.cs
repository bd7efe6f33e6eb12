/*
 * Forwards every trigger overlap on this hitbox to the nearest PlayerController up its hierarchy.
 */
using UnityEngine;

public class HitboxController : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D collision)
    {
        gameObject.GetComponentInParent<PlayerController>().triggerStay2D(collision);
    }
}
