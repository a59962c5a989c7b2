/*
 * Static helpers that write GetterSetter values or given values into PlayerPrefs under fixed keys.
 * "Coin", "Level" and "Audio" are read back elsewhere as integers.
 */
using UnityEngine;

public class PlayerPreferenceScript
{
    public static void SavePlayerName()
    {
        PlayerPrefs.SetString("Player Name", GetterSetter.PlayerName);

    }
    public static void SaveCoins()
    {
        PlayerPrefs.SetInt("Coin", GetterSetter.Coins);
    }
    public static void SaveAudioPrefe()
    {
        PlayerPrefs.SetInt("Audio", GetterSetter.Audio);
    }
    public static void SaveOpenLevel(int Level)
    {
        PlayerPrefs.SetInt("Level", Level);
    }

    /// <summary>
    /// The key is chosen by the caller, but the log always reads the "Audio" key. The logged value
    /// matches the choice only when Name is "Audio".
    /// </summary>
    public static void SaveAudioPref(string Name, int choice)
    {
        PlayerPrefs.SetInt(Name, choice);
        Debug.Log(PlayerPrefs.GetInt("Audio"));
    }

    public static void FirstTimePlayed(string FirstTime, int firstTime)
    {
        PlayerPrefs.SetInt(FirstTime, firstTime);
    }
}
