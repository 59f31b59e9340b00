// Stands in for the A* Pathfinding Project's AstarPath (global namespace): the active instance; Scan does nothing.
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    private static AstarPath instance;

    public static AstarPath active
    {
        get
        {
            if (instance == null) instance = new GameObject("AstarPath").AddComponent<AstarPath>();
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    public void Scan()
    {
    }
}
