/*
 * Turns the vertical layout group on while this object is active and off when it is disabled. On
 * enable, each listed component that carries a HorizontalToVerticalLayoutGroup has needReEnable
 * cleared and its layout updated at once. Its layout is updated again after 0.333 s, and
 * needReEnable is set back after another 0.333 s.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class EnableVerticalLayoutGroup : MonoBehaviour
{
	public VerticalLayoutGroup verticalLayourGroup;
	public Component[] checkComponents;

	private void OnEnable()
	{
		this.verticalLayourGroup.enabled = true;
		if (this.checkComponents != null)
		{
			for (int i = 0; i < this.checkComponents.Length; i++)
			{
				HorizontalToVerticalLayoutGroup layoutGroup = this.checkComponents[i].GetComponent<HorizontalToVerticalLayoutGroup>();
				if (layoutGroup != null)
				{
					layoutGroup.needReEnable = false;
					layoutGroup.UpdateLayout();
					Timer.CallDelay(delegate()
					{
						layoutGroup.UpdateLayout();
						Timer.CallDelay(delegate()
						{
							layoutGroup.needReEnable = true;
						}, 0.333f);
					}, 0.333f);
				}
			}
		}
	}

	private void OnDisable()
	{
		if (this.verticalLayourGroup != null)
		{
			this.verticalLayourGroup.enabled = false;
		}
	}
}
