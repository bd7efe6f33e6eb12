/*
 * Counts the level time down each frame, and once it falls below one whole second it runs the
 * level end once. The level end stops all audio, plays the win sound, shows the win panel with the
 * score from ScoreController, and adds that score to the static total. Each level adds to the
 * total only on its first completion, which also sets the flag that LevelManager shows.
 */
using UnityEngine;
using TMPro;

public class Timer : MonoBehaviour
{
    public float timeAmount;
    public GameObject timerUI;
    public GameObject winUI;
    private bool endConditionRun = false;
    private AudioManager audioManager;

    void Start() {
        audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    void Update()
    {
        timerUI.GetComponent<TextMeshProUGUI>().text = ((int)timeAmount).ToString();
        // The cast truncates, so the end fires when the remaining time drops below 1; for example,
        // 0.98 displays and tests as 0.
        if ((int) timeAmount > 0)
        {
            timeAmount -= Time.deltaTime;
        }
        else
        {
            // The flag keeps later frames from repeating the end once time has run out.
            if (!endConditionRun) {
                endConditionRun = true;
                LevelEnd();
            }
            
        }
    }

    void LevelEnd()
    {
        audioManager.Stop();
        audioManager.Play("Win");

        winUI.SetActive(true);
        int score = GameObject.Find("ScoreController").GetComponent<ScoreController>().ScoreCalculate();
        GameObject.Find("ScoreUI").GetComponent<TextMeshProUGUI>().text = "Your score\n" + score;
        if (LevelManager.curr_level == 1 && !LevelManager.level1Complete) {
            ScoreManager.totalScore += score;
            LevelManager.level1Complete = true;
        } else if (LevelManager.curr_level == 2 && !LevelManager.level2Complete) {
            ScoreManager.totalScore += score; 
            LevelManager.level2Complete = true;
        } else if (LevelManager.curr_level == 3 && !LevelManager.level3Complete ) {
            ScoreManager.totalScore += score;
            LevelManager.level3Complete = true;
        }
    }
}
