/*
 * Keeps game state in static fields behind plain properties with no validation. Values last for
 * the app session, are shared by every caller and are never persisted, because nothing here
 * touches PlayerPrefs. The int fields start at zero and playerName starts at null.
 */
using UnityEngine;

public static class GetterSetter
{
    public static int TerrainNumber
    {
        get
        {
            return terrainNumber;
        }

        set
        {
            terrainNumber = value;
        }
    }

    public static string PlayerName
    {
        get
        {
            return playerName;
        }

        set
        {
            playerName = value;
        }
    }

    public static int Score
    {
        get
        {
            return score;
        }

        set
        {
            score = value;
        }
    }

    public static int Life
    {
        get
        {
            return life;
        }

        set
        {
            life = value;
        }
    }

    /// <summary>
    /// Setting HighScore does not compare it with Score; the value is stored exactly as given.
    /// </summary>
    public static int HighScore
    {
        get
        {
            return highScore;
        }

        set
        {
            highScore = value;
        }
    }

    public static int Coins
    {
        get
        {
            return coinsValue;
        }

        set
        {
            coinsValue = value;
        }
    }

    /// <summary>
    /// This property is separate from the PlayerPrefs int named "Audio" that Sound reads, so
    /// setting it does not change that preference.
    /// </summary>
    public static int Audio
    {
        get
        {
            return audio;
        }

        set
        {
            audio = value;
        }
    }

    public static int LevelNumber
    {
        get
        {
            return levelNumber;
        }

        set
        {
            levelNumber = value;
        }
    }

    /// <summary>
    /// Like the other int properties, this accepts any value, including negatives, with no range
    /// check.
    /// </summary>
    public static int VehicalNumber
    {
        get
        {
            return vehicalNumber;
        }

        set
        {
            vehicalNumber = value;
        }
    }

    static int score;
    static int life;
    static int highScore;
    static int coinsValue;
    static int audio;
    static int levelNumber;
    static int vehicalNumber;
    static int terrainNumber;
    /// <summary>
    /// PlayerName returns null until it is first assigned.
    /// </summary>
    static string playerName;

}
