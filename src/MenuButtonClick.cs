/*
 * Plays the menu theme through the AudioManager object, which is looked up by name at call time.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class MenuButtonClick : MonoBehaviour
{
    void Play()
    {
        var audio = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        audio.Play("ThemeMenu");
    }
}
