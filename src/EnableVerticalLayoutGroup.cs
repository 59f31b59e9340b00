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
				HorizontalToVerticalLayoutGroup component = this.checkComponents[i].GetComponent<HorizontalToVerticalLayoutGroup>();
				if (component != null)
				{
					component.needReEnable = false;
					component.UpdateLayout();
					Timer.CallDelay(delegate()
					{
						component.UpdateLayout();
						Timer.CallDelay(delegate()
						{
							component.needReEnable = true;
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
