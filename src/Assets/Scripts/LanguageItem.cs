/*
 * A language button that passes its stored language to the game controller when clicked and tints
 * itself; the controller resets the other items' tints.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageItem : MonoBehaviour 
{
	public Text text;
	public Color selectedColor;

	[HideInInspector]
	public SystemLanguage language;

	public void SetText(string textStr){
		text.text = textStr;
	}

	public void SetLanguage(SystemLanguage lang){
		language = lang;
	}

	public void OnClick()
	{
		GameController.instance.OnLanguageSelected(language);
		SetSelected(true);
	}
	public void SetSelected(bool selected)
	{
		// An item that is not selected goes back to plain white, not to a colour set in the
		// inspector.
		GetComponent<Image>().color = selected ? selectedColor : Color.white;
	}
}
