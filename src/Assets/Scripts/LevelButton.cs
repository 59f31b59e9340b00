/*
 * Level-select button: its sibling index becomes the level number, which OnClick writes to
 * GameController before resetting and hiding the selector.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level button.
/// </summary>
public class LevelButton : MonoBehaviour
{
    private int level;
    public GameObject boxIcon;
    public GameObject doneIcon;
    public GameObject questionIcon;
    public GameObject lockedIcon;
    public Text levelText;
    public Image boxImage;
    public Image background;
    public Sprite[] boxes;
    public Sprite[] backgrounds;

    private void Start()
    {
        // Zero-based, so the first sibling selects level 0, and reordering children changes each
        // button's level.
        level = transform.GetSiblingIndex();
    }

    public void OnClick()
    {
        GameController.instance.level = level;
        GameController.instance.ResetLevel();
        GameController.instance.HideLevelSelector();
    }
}
