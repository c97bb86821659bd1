using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A persistent singleton that plays the named clips on the AudioSources of its GameObject.
/// </summary>
public class SoundController : MonoBehaviour
{
    public static SoundController Instance;
    public List<AudioClip> clips;
    private AudioSource[] sources;

    void Awake()
    {
        // As NativeFeatues: the copy made by reloading the menu scene destroys itself.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            sources = GetComponents<AudioSource>();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void Play(string name)
    {
        var clip = clips.FirstOrDefault(c => c.name == name);
        // The source already holding the clip is reused, so one sound never plays twice at once.
        var src = sources.GetElementAtName(name) ?? sources.GetEmptySrc() ?? sources.GetNotPlaying();
        if (clip == null || src == null)
            return;

        src.clip = clip;
        src.Play();
    }

    public void StopAllSrc()
    {
        foreach (var src in sources)
            src.Stop();
    }
}
