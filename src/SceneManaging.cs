/*
 * Loads scenes by build index or quits. SwitchLevels also clears the menu's first-open flag and
 * stores the index as curr_level, which Timer reads to mark completion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManaging : MonoBehaviour
{
    public void SwitchScene(int index)
    {
        SceneManager.LoadScene(index);
    }

    public void SwitchLevels(int levelNumber)
    {
        MainMenuManager.just_opened = false;
        SceneManager.LoadScene(levelNumber);
        LevelManager.curr_level = levelNumber;
    }

    public void Quit()
    {
        Application.Quit();
    }
}
