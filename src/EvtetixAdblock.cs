/*
 * Holds a panel and two Text references, reached through the static Instance that Awake assigns.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvtetixAdblock : MonoBehaviour
{
    public static EvtetixAdblock Instance;

    public GameObject PhoenixAdblockPanel;
    public Text OrBottomtext, OrTopText;

    private void Awake()
    {
        Instance = this;
    }
}
