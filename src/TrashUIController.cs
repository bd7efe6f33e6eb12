/*
 * Owns the bag icons for carried trash. createPrefab instantiates an icon for a code and places it
 * under the bag, popPrefab destroys the newest one, and PlayerInfo reads the list to total the
 * weights. PlayerInfo sets the slot count each frame, before a pickup places the next icon.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrashUIController : MonoBehaviour
{
    public GameObject bagUI;
    public GameObject trashUI;
    public GameObject bottleUI;
    public GameObject appleUI;
    List<GameObject> trashUIList;
    int trashAmount;

    private void Awake()
    {
        trashUIList = new List<GameObject>();
    }

    public List<GameObject> getTrashUIList()
    {
        return trashUIList;
    }

    public void setTrashAmount(int trashAmount)
    {
        // The count is stored one above the number carried, so it names the slot the next icon
        // will fill; for example, 1 carried gives 2.
        this.trashAmount = trashAmount + 1;
    }

    public void createPrefab(string type)
    {
        GameObject trashObject = null;
        if (type == "t")
            trashObject = Instantiate(trashUI);
        else if (type == "b")
            trashObject = Instantiate(bottleUI);
        else if (type == "a")
            trashObject = Instantiate(appleUI);
        trashUIList.Add(trashObject);
        TrashPrefabController tpc = trashObject.GetComponent<TrashPrefabController>();
        Vector2 position = new Vector2(0f, 0f);

        // Each slot number has a fixed offset from the bag, and any other value keeps (0, 0).
        if (trashAmount == 1)
        {
            position = new Vector2(-1.5f, -4f);
        }
        else if (trashAmount == 2)
        {
            position = new Vector2(1f, -3f);
        }
        else if (trashAmount == 3)
        {
            position = new Vector2(-0.5f, -1f);
        }

        tpc.onCreate(bagUI, position);
    }

    public GameObject popPrefab()
    {
        if (trashUIList.Count == 0)
            return null;

        int index = trashUIList.Count - 1;
        GameObject popObject = trashUIList[index];

        // The reference is taken before Destroy, which Unity defers to the end of the frame, so
        // the returned object is one already scheduled for removal.
        Destroy(trashUIList[index]);

        trashUIList.RemoveAt(index);

        return popObject;
    }

    public GameObject getTrashUI()
    {
        return trashUI;
    }

    public GameObject getBottleUI()
    {
        return bottleUI;
    }

    public GameObject getAppleUI()
    {
        return appleUI;
    }
}
