/*
 * Typed reads and writes over PlayerPrefs strings. Every setter turns its value into invariant
 * text before encoding, and every getter parses the decoded text back or returns its default when
 * Get reports no key.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Saved values over PlayerPrefs; each is stored as MD5Code.Encode of its text and read back with
/// MD5Code.Decode. A key never saved gives the default.
/// </summary>
public class DataUtil
{
    static string Get(string key)
    {
        // HasKey separates a key never saved, returned as null, from any saved value.
        return PlayerPrefs.HasKey(key) ? MD5Code.Decode(PlayerPrefs.GetString(key)) : null;
    }

    static void Set(string key, object value)
    {
        // Invariant text makes the round trip independent of the system culture: 0.5f is stored as
        // "0.5" and true as "True", which bool.Parse reads back.
        PlayerPrefs.SetString(key, MD5Code.Encode(Convert.ToString(value, CultureInfo.InvariantCulture)));
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        string text = Get(key);
        return text == null ? defaultValue : bool.Parse(text);
    }

    public static void SetBool(string key, bool value)
    {
        Set(key, value);
    }

    public static int GetInt(string key, int defaultValue)
    {
        string text = Get(key);
        return text == null ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
    }

    public static void SetInt(string key, int value)
    {
        Set(key, value);
    }

    public static float GetFloat(string key, float defaultValue)
    {
        string text = Get(key);
        return text == null ? defaultValue : float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static void SetFloat(string key, float value)
    {
        Set(key, value);
    }

    public static string GetString(string key, string defaultValue)
    {
        return Get(key) ?? defaultValue;
    }

    public static void SetString(string key, string value)
    {
        Set(key, value);
    }
}
