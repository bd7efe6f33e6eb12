/*
 * Computes a level score by summing, over every object tagged "bin", its deposited count times the
 * value set for its type.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour
{
    public int trashbag_value;
    public int apple_value;
    public int bottle_value;

    public int ScoreCalculate()
    {
        GameObject[] bins = GameObject.FindGameObjectsWithTag("bin");
        int score = 0;
        foreach (GameObject bin in bins)
        {
            BinController bin_cont = bin.GetComponent<BinController>();
            int amount_trash = bin_cont.getAmountTrash();
            // Bins whose type is not t, a or b add nothing. For example, a "b" bin holding 4 items
            // with bottle_value 10 adds 40.
            if (bin_cont.type == "t"){
                score += trashbag_value * amount_trash;
            } else if (bin_cont.type == "a"){
                score += apple_value * amount_trash;
            } else if (bin_cont.type == "b"){
                score += bottle_value * amount_trash;
            }
        }
        return score;
    }
}
