/*
 * Each direction uses its own bit, so directions can combine, for example Left | Up gives 5.
 */
using UnityEngine;

[System.Flags]
public enum swipeDirection
{
    None = 0,//0
    Left = 1,//0001
    Right = 2,//0010
    Up = 4,//0100
    Down = 8//1000
}
