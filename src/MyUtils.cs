/*
 * Extension helpers: a random pick from a collection, lookups over AudioSource collections, colour
 * blending for Images, and bools stored in PlayerPrefs as 1/0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public static class MyUtils
{
    /// <summary>
    /// An empty collection gives default(T), null for references. The int Range excludes Count, so
    /// the index is 0..Count-1.
    /// </summary>
    public static T RandomElement<T>(this ICollection<T> list)
    {
        if (list.Count < 1)
            return default(T);

        return list.ElementAt(UnityEngine.Random.Range(0, list.Count));
    }

    public static AudioSource GetElementAtName(this ICollection<AudioSource> list, string name)
    {
        if (list.Count < 1)
            return null;
        // First source whose assigned clip has this name; null when none matches.
        return list.FirstOrDefault(s => s.clip != null && s.clip.name == name);
    }

    public static AudioSource GetEmptySrc(this ICollection<AudioSource> list)
    {
        if (list.Count < 1)
            return null;

        return list.FirstOrDefault(s => s.clip == null);
    }

    public static AudioSource GetNotPlaying(this ICollection<AudioSource> list)
    {
        if (list.Count < 1)
            return null;

        return list.FirstOrDefault(s => !s.isPlaying);
    }

    public static void ToGray(this Image img, float time)
    {
        // Lerp(target, current, time): 0 gives pure gray and 1 keeps the current colour, e.g. 0.25
        // moves three quarters of the way to gray.
        img.color = Color.Lerp(Color.gray, img.color, time);
    }

    public static void ToWhite(this Image img, float time)
    {
        img.color = Color.Lerp(Color.white, img.color, time);
    }

    public static void ToColor(this Image img, Color color, float time)
    {
        img.color = Color.Lerp(color, img.color, time);
    }

    public static void SaveBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }

    /// <summary>
    /// A missing key is written as false, so the first read also creates it.
    /// </summary>
    public static bool LoadBool(string name)
    {
        if (!PlayerPrefs.HasKey(name))
        {
            SaveBool(name, false);
            return false;
        }
        return PlayerPrefs.GetInt(name) == 1;
    }
}
