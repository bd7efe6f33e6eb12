/*
 * Reads movement input each frame, drives the animator, and moves the rigidbody in FixedUpdate at
 * a speed reduced by the carried weight from PlayerInfo. Trash is held as one-letter codes:
 * touching pickupable trash pushes its code and adds a bag icon, pressing E drops the top item
 * back into the world, and touching a bin whose type matches the top item deposits it. Start must
 * run before any trigger arrives, since it caches every collaborator.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed;
    private float ogMoveSpeed;
    private Rigidbody2D rb;
    private Vector2 movement;
    private Animator animator;
    private PlayerInfo playerInfo;
    private TrashUIController trashUIController;
    private AudioManager audioManager;
    void Start()
    {
        // The base speed is kept so each frame can recompute moveSpeed from it rather than
        // subtracting weight again and again.
        ogMoveSpeed = moveSpeed;
        playerInfo = gameObject.GetComponentInParent<PlayerInfo>();
        animator = gameObject.GetComponentInParent<Animator>();
        trashUIController = playerInfo.trashUIController.GetComponent<TrashUIController>();
        rb = GetComponent<Rigidbody2D>();
        audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        Move();
        DropTrash();

        // For example, a base of 5 with a total weight of 2 gives a speed of 3 until the weight
        // changes.
        moveSpeed = ogMoveSpeed - playerInfo.total_weigh_down;

        transform.position = gameObject.GetComponentInParent <Transform>().position;
    }

    void Move()
    {
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");

        animator.SetFloat("Horizontal", movement.x);
        animator.SetFloat("Vertical", movement.y);
        animator.SetFloat("Speed", movement.sqrMagnitude);
    }

    void FixedUpdate()
    {
        // The move happens in the physics step, using the input that the last Update cached.
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
    }

    void DropTrash()
    {
        if (Input.GetKeyDown(KeyCode.E) && playerInfo.inventoryNumTrash() > 0) 
        {
            string trash = playerInfo.popInventory();
            GameObject g = playerInfo.stringToGameObject(trash);
            // The drop spawns one unit above the player, and onCreate marks it not pickupable
            // until the hitbox leaves it, so the next overlap does not collect it again at once.
            GameObject dropped = Instantiate(g,
                new Vector3(transform.position.x, transform.position.y + 1, transform.position.z),
                transform.rotation);
            dropped.GetComponent<TrashPrefabController>().onCreate();
            audioManager.Play("TrashDrop");
        }
    }

    string getTrashName(GameObject g)
    {
        // The item code is the first character of the object's name, so world trash names must
        // begin with the t, b or a that PlayerInfo and TrashUIController expect.
        return g.name.Substring(0, 1);
    }

    public void triggerStay2D(Collider2D collision)
    {
        GameObject trigger = collision.gameObject;

        if (trigger.CompareTag("trash") && trigger.GetComponent<TrashPrefabController>().pickupable)
        {
            // When the bag is full, the trash stays in the world.
            if (!playerInfo.inventoryFull())
            {
                audioManager.Play("TrashPickup");
                string name = getTrashName(collision.gameObject);
                trashUIController.createPrefab(name);
                playerInfo.pushInventory(name);
                Destroy(collision.gameObject);
            }
        }
        else if(collision.gameObject.CompareTag("bin"))
        {
            BinController bin = collision.gameObject.GetComponent<BinController>();
            // Only the newest item can be deposited, and an empty inventory peeks as "nothing".
            // This runs on every physics step of overlap, so a bin keeps taking matching items,
            // one per step, while the player stands in it.
            if(playerInfo.peekInventory() == bin.type)
            {
                bin.incrementAmountTrash();
                // popInventory also destroys the newest bag icon, which keeps the icon list paired
                // with the inventory.
                playerInfo.popInventory();
                audioManager.Play("BinOpen");
            }
        }
    }
}
