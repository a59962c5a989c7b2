/*
 * Keeps a single LevelManager, holding the level table, alive across scene loads, and destroys any
 * later duplicate.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;
    public LevelDetails[] levels;

    private void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

    }
}
