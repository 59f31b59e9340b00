// Stands in for the A* Pathfinding Project's AstarPath (global namespace): the active instance; Scan does nothing.
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    private void Awake()
    {
        active = this;
    }

    public void Scan()
    {
    }
}
