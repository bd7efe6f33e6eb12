/*
 * Turns each configured Sound entry into its own AudioSource on this object during Awake, then
 * plays or stops those sources by name; Start picks the forest ambience plus a per-map theme from
 * the active scene's name. Awake must run before any Play or Stop call, since both use the source
 * field it fills.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;
    void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void Stop()
    {
        foreach (Sound s in sounds)
        {
            s.source.Stop();
        }
    }

    public void Play(string name)
    {
        // Array.Find returns the first entry whose name matches exactly.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }

    void Start()
    {
        // Any scene other than the three named maps starts with no music from here.
        if (SceneManager.GetActiveScene().name == "Map1")
        {
            Play("ThemeForest");
            Play("Theme1");
        }
        else if (SceneManager.GetActiveScene().name == "Map2")
        {
            Play("ThemeForest");
            Play("Theme2");
        }
        else if (SceneManager.GetActiveScene().name == "Map3")
        {
            Play("ThemeForest");
            Play("Theme3");
        }
    }
}
