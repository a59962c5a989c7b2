/*
 * Animates the first scrollbar in InventoryPanelScroll to its top or bottom end when the up or
 * down method is called, each run as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonScrollingScript : MonoBehaviour
{
    internal static bool IsScrollDelay = true;

    public Scrollbar[] InventoryPanelScroll;

    private Scrollbar scrollbarSidePanel;

    public int itemIndex;

    // Use this for initialization
    void Start ()
    {
        scrollbarSidePanel = InventoryPanelScroll[0];
    }

    public void ScrollInvUp()
    {
        StartCoroutine(WaitForUpLearp());
    }

    public void ScrollInvDown()
    {
        StartCoroutine(WaitForDownLearp());
    }


    /// <summary>
    /// After a short wait, each step raises the value by at most deltaTime * 3, pausing 0.03 s
    /// between steps. Scrollbar clamps values to 0..1, so the value lands on exactly 1 and the loop
    /// breaks. Example: at 60 fps each step adds about 0.05, so 0 to 1 takes about 20 steps.
    /// </summary>
    IEnumerator WaitForUpLearp()
    {
        yield return new WaitForSeconds(.01f);

        scrollbarSidePanel = InventoryPanelScroll[0];

        while (scrollbarSidePanel.value <= 1)
        {
            if (scrollbarSidePanel.value != 1)
            {
                scrollbarSidePanel.value = Mathf.MoveTowards(scrollbarSidePanel.value, (scrollbarSidePanel.value + 0.3f), Time.deltaTime * 3f);

                yield return new WaitForSeconds(.03f);
            }
            else
            {
                break;
            }
        }

        scrollbarSidePanel.value = 1f;
    }

    /// <summary>
    /// Mirrors the upward scroll, lowering by the same step until the clamped value reaches 0 and
    /// logging the scrollbar and each value.
    /// </summary>
    IEnumerator WaitForDownLearp()
    {
        yield return new WaitForSeconds(.01f);

        Debug.Log(InventoryPanelScroll[0]);
        scrollbarSidePanel = InventoryPanelScroll[0];

        while (scrollbarSidePanel.value >= 0)
        {
            Debug.Log(scrollbarSidePanel.value);
            if (scrollbarSidePanel.value != 0)
            {
                scrollbarSidePanel.value = Mathf.MoveTowards(scrollbarSidePanel.value, (scrollbarSidePanel.value - 0.3f), Time.deltaTime * 3f);


                yield return new WaitForSeconds(.03f);
            }
            else
            {
                break;
            }
        }

        scrollbarSidePanel.value = 0f;
    }
}
