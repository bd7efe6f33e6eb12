/*
 * Shows the title screen only on the first menu load; after SwitchLevels clears the static flag,
 * the menu opens with the level object shown instead.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour
{
    public static bool just_opened = true;
    public GameObject titleScreen;
    public GameObject level;

    void Start()
    {
        if (just_opened == true)
        {
            titleScreen.SetActive(true);
            level.SetActive(false);
        }
        else
        {
            titleScreen.SetActive(false);
            level.SetActive(true);
        }
    }
}
