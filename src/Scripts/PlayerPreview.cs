/*
 * Draws a UI preview of a player from SharedData assets. SetColor applies the indexed material to
 * both the alive and dead images, SetHat swaps both hat sprites, and UpdateSkin reads both indices
 * from the chosen GameState player entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPreview : MonoBehaviour
{
    public SharedData sharedData;
    public Image playerMainImage;
    public Image playerDeadImage;
    public Image hatFront;
    public Image hatBack;

    public void SetColor(int index)
    {
        playerMainImage.material = sharedData.materials[index];
        playerDeadImage.material = playerMainImage.material;
    }
    public void SetHat(int index)
    {
        hatFront.sprite = sharedData.hats[index].front;
        hatBack.sprite = sharedData.hats[index].back;
    }

    public void UpdateSkin(int playerIndex)
    {
        SetColor(GameState.playerDatas[playerIndex].colorIndex);
        SetHat(GameState.playerDatas[playerIndex].hatIndex);
    }

    public void SetExist(bool exist)
    {
        gameObject.SetActive(exist);
    }

    /// <summary>
    /// Hats are hidden when the player is marked dead, and this method never shows them again.
    /// </summary>
    public void SetStatus(bool isDead)
    {
        playerMainImage.gameObject.SetActive(!isDead);
        playerDeadImage.gameObject.SetActive(isDead);

        if (isDead)
        {
            hatFront.gameObject.SetActive(false);
            hatBack.gameObject.SetActive(false);
        }
    }

}
