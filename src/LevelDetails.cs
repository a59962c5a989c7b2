/*
 * Holds one level's configuration: name, number, unlock cost, coin reward, lock status, and the
 * terrains and vehicles allowed in it. The two Return methods turn those settings into lists of
 * indices, which are used to pick what to spawn.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class LevelDetails
{
    [Flags]
    public enum Level_Terrain
    {
        Terrain1 = 0,
        Terrain2 = 1,
        Terrain3 = 2,
        Terrain4 = 3,
        Terrain5 = 4
    }

    [Flags]
    public enum Vehicle
    {
        Vehicle1 = 0,
        Vehicle2 = 1,
        Vehicle3 = 2,
        Vehicle4 = 3,
        Vehicle5 = 4
    }

    public enum Status
    {
        Locked,
        Open
    }

    public string LevelName;
    public int LevelNumber;
    public int LevelCost;
    public int reward;
    public int extra;
    public Status levelStatus;
    [EnumFlags]
    public Level_Terrain terrain;
    [EnumFlags]
    public Vehicle vehicles;

    /// <summary>
    /// Treats the terrain value as a bitmask and tests bits 0 to 4, one per enum member. Bit i
    /// being set adds index i to the list. For example, a stored value of 5 (binary 101) returns
    /// [0, 2], and a value of 0 returns an empty list.
    /// </summary>
    public List<int> ReturnSelectedTerrains()
    {
        var list = new List<int>();
        for (int i = 0; i < Enum.GetValues(typeof(Level_Terrain)).Length; i++)
        {
            int layer = 1 << i;
            if (((int)terrain & layer) != 0)
            {
                list.Add(i);
            }
        }
        return list;
    }

    /// <summary>
    /// Uses the same bit test as ReturnSelectedTerrains, applied to the vehicles value and the
    /// member count of Vehicle.
    /// </summary>
    public List<int> ReturnSelectedVehicles()
    {
        var list = new List<int>();
        for (int i = 0; i < Enum.GetValues(typeof(Vehicle)).Length; i++)
        {
            int layer = 1 << i;
            if (((int)vehicles & layer) != 0)
            {
                list.Add(i);
            }
        }
        return list;
    }
}
