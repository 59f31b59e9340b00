/*
 * Completes the level only when every switch's rotation quaternion has a zero z component.
 */
using UnityEngine;

public class Level95 : MonoBehaviour
{
	public GameObject[] switches;

	public void Check()
	{
		foreach(GameObject sw in switches)
		{
			if(sw.transform.rotation.z != 0)
			{
				return;
			}
		}
		GameController.instance.OnComplete();
	}
}
