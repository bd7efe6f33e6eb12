using UnityEngine;

/// <summary>
/// Follows the player every frame, so anything parented to this point tracks the player.
/// </summary>
public class FocalPoint : MonoBehaviour
{
    public GameObject player;

    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position;    
    }
}
