/*
 * Starts the menu theme when this object starts, via the AudioManager found by name.
 */
using UnityEngine;

public class OPTheme : MonoBehaviour
{
    void Start()
    {
        var audio = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        audio.Play("ThemeMenu");
    }
}
