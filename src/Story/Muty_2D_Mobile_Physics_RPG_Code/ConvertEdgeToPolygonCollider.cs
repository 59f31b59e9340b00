/*
 * Runs in edit mode and adds a Convert action to the component's Inspector context menu.
 */
using UnityEngine;
[ExecuteInEditMode]
public class ConvertEdgeToPolygonCollider : MonoBehaviour
{
    private EdgeCollider2D edge;
    private PolygonCollider2D poly;
    private void Start() { }
    [ContextMenu("Convert")]
    public void Convert() { }
}
