/*
 * Keeps the player's carried trash as a three-slot stack of one-letter codes, where "N" marks an
 * empty slot. Each frame it refreshes the slot count on TrashUIController and sums the weights of
 * the bag icons into total_weigh_down, which PlayerController subtracts from its speed. Pops also
 * remove the newest icon, so the inventory and the icon list stay paired.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerInfo : MonoBehaviour
{
    public int total_weigh_down;
    public GameObject trashUIController;
    string[] inventory = new string[3];
    List<GameObject> weightList;
    TrashUIController tuc;
    void Start()
    {
        tuc = trashUIController.GetComponent<TrashUIController>();
        emptyInventory();
    }

    void Update()
    {
        tuc.setTrashAmount(inventoryNumTrash());
        weightList = tuc.getTrashUIList();
        updateWeight();
    }

    void updateWeight()
    {
        int total = 0;
        for (int i = 0; i < weightList.Count; i++)
        {
            total += weightList[i].GetComponent<TrashPrefabController>().weight;
        }
        total_weigh_down = total;
    }

    void emptyInventory()
    {
        inventory[0] = "N";
        inventory[1] = "N";
        inventory[2] = "N";
    }

    public bool inventoryFull()
    {
        return inventoryNumTrash() >= 3;
    }

    public int inventoryNumTrash()
    {
        // Filled slots are counted by starting at 3 and subtracting one per "N"; for example,
        // {"t","b","N"} gives 2.
        int num = 3;
        for (int i = 0; i < 3; i++)
            if (inventory[i] == "N")
                num--;
        return num;
    }

    public void pushInventory(string trash)
    {
        int num = inventoryNumTrash();
        if(!inventoryFull())
        {
            // The push writes into the slot at the current count, which relies on filled slots
            // being packed from index 0. A push into a full inventory is ignored.
            inventory[num] = trash;
        }
    }

    public string peekInventory()
    {
        if (inventoryNumTrash() == 0)
            return "nothing";
        // The top item sits at index count minus one.
        return inventory[inventoryNumTrash() - 1];
    }

    public string popInventory()
    {
        string trash = "N";
        // The scan runs from the top slot down, so the newest item is removed; when no item is
        // held, nothing changes and "N" is returned.
        for (int i = 2; i >= 0; i--)
        {
            if (inventory[i] != "N")
            {
                trash = inventory[i];
                inventory[i] = "N";
                tuc.popPrefab();
                return trash;
            }
        }
        return trash;
    }

    /// <summary>
    /// Maps a code to the prefab held on TrashUIController; any other code gives null.
    /// </summary>
    public GameObject stringToGameObject(string s)
    {
        if (s == "t")
            return tuc.trashUI;
        if (s == "b")
            return tuc.bottleUI;
        if (s == "a")
            return tuc.appleUI;
        return null;
    }
}
