/*
 * Counts the pieces of trash deposited into a bin, whose accepted item code is held in type.
 */
using UnityEngine;

public class BinController : MonoBehaviour
{
    private int amountTrash = 0;
    public string type;

    public int getAmountTrash()
    {
        return amountTrash;
    }

    public void incrementAmountTrash()
    {
        amountTrash++;
    }
}
