/*
 * Keeps the running total across scenes in a static field and writes it to the text on Start, but
 * shows it only once a level has been entered.
 */
using TMPro;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static int totalScore = 0;
    public GameObject totalScoreUI;

    void Start()
    {
        totalScoreUI.GetComponent<TextMeshProUGUI>().text = "total score " + totalScore;
        if (MainMenuManager.just_opened == false) {
            totalScoreUI.SetActive(true);
        }
    }
}
