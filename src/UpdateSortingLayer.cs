/*
 * Keeps tracked players layered by height. Every LateUpdate it drops destroyed entries and sets
 * each sprite's sorting order from its y, so lower players draw in front.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpdateSortingLayer : MonoBehaviour
{
    private List<CPlayer> objects = new List<CPlayer>();

    public void UpdateObjects(List<CPlayer> objects)
    {
        // Copies the list, so later changes to the caller's list are not picked up.
        this.objects = new List<CPlayer>(objects);
    }

    public void AddObject(CPlayer player)
    {
        objects.Add(player);
    }

    public void RemoveObject(CPlayer player)
    {
        objects.Remove(player);
    }

    private void LateUpdate()
    {
        // Unity's overloaded null check also removes players whose objects were destroyed.
        objects.RemoveAll(x => x == null);
        foreach (var player in objects)
        {
            var spriteRenderer = player.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
                spriteRenderer.sortingOrder = Mathf.RoundToInt(-player.transform.position.y * 100);
        }
    }
}
