/*
 * Holds level progress in static fields that survive scene loads, and each frame shows one check
 * mark per completed level and the final note only once all three are done.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static int curr_level = 0;
    public static bool level1Complete = false;
    public static bool level2Complete = false;
    public static bool level3Complete = false;
    public GameObject check1;
    public GameObject check2;
    public GameObject check3;
    public GameObject finalNote;

    void Update()
    {
        check1.SetActive(level1Complete);
        check2.SetActive(level2Complete);
        check3.SetActive(level3Complete);
        finalNote.SetActive(level1Complete && level2Complete && level3Complete);
    }
}
