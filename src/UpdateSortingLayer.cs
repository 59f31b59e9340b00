using System.Collections.Generic;
using UnityEngine;

public class UpdateSortingLayer : MonoBehaviour
{
    private List<CPlayer> objects = new List<CPlayer>();

    public void UpdateObjects(List<CPlayer> objects)
    {
        this.objects = new List<CPlayer>(objects);
    }

    public void AddObject(CPlayer obj)
    {
        objects.Add(obj);
    }

    public void RemoveObject(CPlayer obj)
    {
        objects.Remove(obj);
    }

    private void LateUpdate()
    {
        objects.RemoveAll(x => x == null);
        foreach (var obj in objects)
        {
            var sprite = obj.GetComponent<SpriteRenderer>();
            if (sprite != null)
                sprite.sortingOrder = Mathf.RoundToInt(-obj.transform.position.y * 100);
        }
    }
}
