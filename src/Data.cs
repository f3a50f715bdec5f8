using System;
using UnityEngine;

/// <summary>
/// The player's settings and records. Every value is saved through DataUtil under its own name as
/// key and read back on each use, so a cleared PlayerPrefs gives the defaults at once.
/// </summary>
public class Data : MonoBehaviour
{
    public static Data self;
    public static event Action characterEvent;  // raised when a character is unlocked
    public static event Action levelEvent;  // raised when a level is unlocked
    public static event Action<int> languageEvent;  // raised with the new language

    /// <summary>
    /// Not saved: each start begins in the endless mode until a panel sets it.
    /// </summary>
    public bool IsLevelMode { get; set; }

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// The tutorial run has been finished.
    /// </summary>
    public bool Tutorial
    {
        get { return DataUtil.GetBool("Tutorial", false); }
        set { DataUtil.SetBool("Tutorial", value); }
    }

    /// <summary>
    /// Store guide: 1 main panel, 2 choose panel, 3 exchange page, 4 done.
    /// </summary>
    public int TutorialStep
    {
        get { return DataUtil.GetInt("TutorialStep", 1); }
        set { DataUtil.SetInt("TutorialStep", value); }
    }

    public int CurrentLevel
    {
        get { return DataUtil.GetInt("CurrentLevel", 0); }
        set { DataUtil.SetInt("CurrentLevel", value); }
    }

    public int CharacterIndex
    {
        get { return DataUtil.GetInt("CharacterIndex", 0); }
        set { DataUtil.SetInt("CharacterIndex", value); }
    }

    public int Life
    {
        get { return DataUtil.GetInt("Life", 0); }
        set { DataUtil.SetInt("Life", value); }
    }

    public int Coin
    {
        get { return DataUtil.GetInt("Coin", 0); }
        set { DataUtil.SetInt("Coin", value); }
    }

    public int Treasure
    {
        get { return DataUtil.GetInt("Treasure", 0); }
        set { DataUtil.SetInt("Treasure", value); }
    }

    public float MusicVolumn
    {
        get { return DataUtil.GetFloat("MusicVolumn", 1); }
        set { DataUtil.SetFloat("MusicVolumn", value); }
    }

    public float EffectVolumn
    {
        get { return DataUtil.GetFloat("EffectVolumn", 1); }
        set { DataUtil.SetFloat("EffectVolumn", value); }
    }

    public float Sensitive
    {
        get { return DataUtil.GetFloat("Sensitive", 0.5f); }
        set { DataUtil.SetFloat("Sensitive", value); }
    }

    /// <summary>
    /// 0 swipe, 1 tilt.
    /// </summary>
    public int CurrentControl
    {
        get { return DataUtil.GetInt("CurrentControl", 0); }
        set { DataUtil.SetInt("CurrentControl", value); }
    }

    public int MaxScore
    {
        get { return DataUtil.GetInt("MaxScore", 0); }
        set { DataUtil.SetInt("MaxScore", value); }
    }

    public int MaxCoin
    {
        get { return DataUtil.GetInt("MaxCoin", 0); }
        set { DataUtil.SetInt("MaxCoin", value); }
    }

    public int MaxDistance
    {
        get { return DataUtil.GetInt("MaxDistance", 0); }
        set { DataUtil.SetInt("MaxDistance", value); }
    }

    public int TotalCoin
    {
        get { return DataUtil.GetInt("TotalCoin", 0); }
        set { DataUtil.SetInt("TotalCoin", value); }
    }

    public int TotalDistance
    {
        get { return DataUtil.GetInt("TotalDistance", 0); }
        set { DataUtil.SetInt("TotalDistance", value); }
    }

    /// <summary>
    /// Seconds of running, all runs together.
    /// </summary>
    public int PlayTime
    {
        get { return DataUtil.GetInt("PlayTime", 0); }
        set { DataUtil.SetInt("PlayTime", value); }
    }

    public int TotalTreasure
    {
        get { return DataUtil.GetInt("TotalTreasure", 0); }
        set { DataUtil.SetInt("TotalTreasure", value); }
    }

    public int TotalResurrect
    {
        get { return DataUtil.GetInt("TotalResurrect", 0); }
        set { DataUtil.SetInt("TotalResurrect", value); }
    }

    public int SinaShareCount
    {
        get { return DataUtil.GetInt("SinaShareCount", 0); }
        set { DataUtil.SetInt("SinaShareCount", value); }
    }

    public int WeixinShareCount
    {
        get { return DataUtil.GetInt("WeixinShareCount", 0); }
        set { DataUtil.SetInt("WeixinShareCount", value); }
    }

    public bool IsAllCompleteShowed
    {
        get { return DataUtil.GetBool("IsAllCompleteShowed", false); }
        set { DataUtil.SetBool("IsAllCompleteShowed", value); }
    }

    /// <summary>
    /// A date long past until the first day is rewarded.
    /// </summary>
    public string LastPlayDate
    {
        get { return DataUtil.GetString("LastPlayDate", "2000-01-01"); }
        set { DataUtil.SetString("LastPlayDate", value); }
    }

    /// <summary>
    /// 0 Chinese, 1 English.
    /// </summary>
    public int CurrentLanguage
    {
        get { return DataUtil.GetInt("CurrentLanguage", 0); }
        set
        {
            DataUtil.SetInt("CurrentLanguage", value);
            if (languageEvent != null)
                languageEvent(value);
        }
    }

    /// <summary>
    /// Level 0 is always open.
    /// </summary>
    public bool IsLevelUnlocked(int level)
    {
        return level == 0 || DataUtil.GetBool("LevelUnlocked" + level, false);
    }

    public void SetLevelUnlocked(int level)
    {
        DataUtil.SetBool("LevelUnlocked" + level, true);
        if (levelEvent != null)
            levelEvent();
    }

    public int GetLevelStar(int level)
    {
        return DataUtil.GetInt("LevelStar" + level, 0);
    }

    public void SetLevelStar(int level, int star)
    {
        DataUtil.SetInt("LevelStar" + level, star);
    }

    /// <summary>
    /// Character 0 is always open.
    /// </summary>
    public bool IsCharacterUnlocked(int index)
    {
        return index == 0 || DataUtil.GetBool("CharacterUnlocked" + index, false);
    }

    public void SetCharacterUnlocked(int index)
    {
        DataUtil.SetBool("CharacterUnlocked" + index, true);
        if (characterEvent != null)
            characterEvent();
    }
}
