/*
 * Wraps Unity PlayerPrefs as a string key-value store. Enum keys are stored under their member
 * name via ToString, while the WithoutKey variants take raw strings. By default the setters delete
 * any old entry first, and they call PlayerPrefs.Save after every write. The deletes read the
 * value first, remove the key only if the stored string is not empty, and swallow any exception.
 */
using UnityEngine;

public class DatabaseScripts : MonoBehaviour
{

    //----------SET DATA----------//
    internal static void SetData(EvtetixDatabaseKey.DatabaseKey key, string value, bool removeOldEntry = true)
    {
        // With the default true the existing entry is deleted first, although SetString would
        // overwrite it anyway.
        if (removeOldEntry)
            DatabaseScripts.DeleteData(key);
        PlayerPrefs.SetString(key.ToString(), value);
        // Flushes to disk on every call, so each write pays the save cost.
        PlayerPrefs.Save();
    }
    //----------SET DATA----------//
    internal static void SetDataWithoutKey(string key, string value, bool removeOldEntry = true)
    {
        if (removeOldEntry)
            DatabaseScripts.DeleteDataWithoutKey(key);
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    //----------GET DATA----------//
    internal static string GetData(EvtetixDatabaseKey.DatabaseKey key)
    {
        // GetString returns an empty string for a missing key, so absent and empty values look the
        // same.
        return PlayerPrefs.GetString(key.ToString());
    }
    //----------GET DATA----------//
    internal static string GetDataWithoutKey(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    //----------DELETE DATA----------//
    internal static void DeleteData(EvtetixDatabaseKey.DatabaseKey key)
    {
        try
        {
            string value = DatabaseScripts.GetData(key);
            // A key whose stored value is empty is left in place.
            if (value != string.Empty)
                PlayerPrefs.DeleteKey(key.ToString());
        }
        catch
        {

        }
    }

    //----------DELETE DATA----------//
    internal static void DeleteDataWithoutKey(string key)
    {
        try
        {
            string value = DatabaseScripts.GetDataWithoutKey(key);
            if (value != string.Empty)
                PlayerPrefs.DeleteKey(key);
        }
        catch
        {

        }
    }

    //----------CLEAR ALL DATA----------//
    internal static void ClearAllData(bool isSure)
    {
        // Only a true argument acts. DeleteAll wipes every PlayerPrefs key, including the "Audio"
        // int that Sound reads.
        if (isSure)
            PlayerPrefs.DeleteAll();
    }
}
