/*
 * Caps the game's target frame rate at 30 when this object wakes.
 */
using UnityEngine;

public class OptimizationScript : MonoBehaviour
{
    void Awake()
    {
        Application.targetFrameRate = 30;
    }
}
