/*
 * Controls one trash object, which either lies in the world or shows as an icon in the bag UI.
 * Copies dropped by the player start unpickupable until the player's hitbox leaves their trigger.
 * The onCreate overloads that take a parent instead re-parent the object onto the UI sorting layer
 * and place it.
 */
using UnityEngine;

public class TrashPrefabController : MonoBehaviour
{
    public int weight;
    bool copy = true;
    public bool pickupable = true;
    float distance;

    void Start()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        if (!copy)
            pickupable = true;
    }

    void Update()
    {
        Vector2 player = GameObject.Find("Player").transform.position;
        Vector2 thisPos = transform.position;
        distance = Vector2.Distance(thisPos, player);
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // The hitbox is matched by object name. Leaving the overlap re-enables pickup, so a
        // dropped item can be collected after the player steps away and returns.
        if (collision.gameObject.name == "Hitbox")
        {
            pickupable = true;
        }  
    }

    public void onCreate()
    {
        // This runs right after Instantiate, before Start, so the drop is not collected while the
        // hitbox still overlaps it.
        pickupable = false;
        copy = true;
    }

    public void onCreate(GameObject parent, int displacementX, Vector2 position)
    {
        GetComponent<SpriteRenderer>().sortingLayerName = "UI";
        transform.parent = parent.transform;
        transform.position = parent.transform.position;
        // The second assignment replaces the first, so the final position is the given world
        // position shifted by displacementX along x.
        transform.position = position + new Vector2(displacementX, 0);
    }

    public void onCreate(GameObject parent, Vector2 positionDisplacement)
    {
        GetComponent<SpriteRenderer>().sortingLayerName = "UI";
        transform.parent = parent.transform;
        // The offset is added to the parent's world position rather than set as a local position,
        // and the icon is drawn at twice its scale.
        transform.position = parent.transform.position + (Vector3)positionDisplacement;
        transform.localScale = new Vector3(2f, 2f, 2f);
    }

    public void onCreate(GameObject parent, GameObject pos)
    {
        GetComponent<SpriteRenderer>().sortingLayerName = "UI";
        Vector2 floorVector = pos.transform.position;
        transform.parent = parent.transform;
        // Snaps the object to the integer floor of the reference object's world position; for
        // example, (2.7, -0.3) becomes (2, -1).
        transform.position = new Vector2(Mathf.FloorToInt(floorVector.x), Mathf.FloorToInt(floorVector.y));
    }
}
