/*
 * Inspector-editable settings for one named clip; AudioManager creates its AudioSource at startup
 * and stores it in the hidden field.
 */
using System;
using UnityEngine;

[Serializable]
public class Sound
{

    public string name;
    public AudioClip clip;
    public bool loop;

    [Range(0f, 1f)]
    public float volume;
    [Range(.1f, 3f)]
    public float pitch;

    [HideInInspector]
    public AudioSource source;
}
