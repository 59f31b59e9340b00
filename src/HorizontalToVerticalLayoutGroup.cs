using UnityEngine;
using UnityEngine.UI;

public class HorizontalToVerticalLayoutGroup : MonoBehaviour
{
    public VerticalLayoutGroup verticalLayoutGroup;
    [HideInInspector]
    public bool needReEnable = true;

    private void OnEnable()
    {
        if (needReEnable)
            UpdateLayout();
    }

    public void UpdateLayout()
    {
        float width = 0;
        foreach (Transform child in transform)
            width += child.GetComponent<RectTransform>().sizeDelta.x;
        verticalLayoutGroup.enabled = width > GetComponent<RectTransform>().sizeDelta.x;
    }
}
