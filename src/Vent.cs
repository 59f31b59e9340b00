/*
 * Each vent adds itself to the game controller's list on Start and tracks the players inside it;
 * ForceVent moves all of them to another vent and empties this list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Vent : MonoBehaviour
{
    public Transform NeighborPoint;
    public Players players { get; } = new Players();

    private void Start()
    {
        AGameController.instance.vents.Add(this);
    }

    public class Players : List<CPlayer>
    {
        public void ForceVent(Vent toVent)
        {
            foreach (var p in this)
            {
                p.transform.position = toVent.transform.position;
                toVent.players.Add(p);
            }
            // toVent must be a different vent, because adding to the list being iterated would
            // throw.
            Clear();
        }
    }
}
