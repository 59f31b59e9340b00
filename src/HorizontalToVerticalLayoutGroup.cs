/*
 * Enables the VerticalLayoutGroup when the direct children's widths add up to more than this
 * object's width: children 100 and 150 wide in a 200-wide parent sum to 250, which enables it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorizontalToVerticalLayoutGroup : MonoBehaviour
{
    [HideInInspector]
    public bool needReEnable = true;

    public void UpdateLayout()
    {
        float width = 0;
        foreach (Transform child in transform)
            width += child.GetComponent<RectTransform>().sizeDelta.x;
        GetComponent<VerticalLayoutGroup>().enabled = width > GetComponent<RectTransform>().sizeDelta.x;
    }
}
