/*
 * UpdateMaterial puts the material on this object's Image. SetColor remembers a property name and
 * writes the stored color to that property of the material.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaterialPropertyEditor : MonoBehaviour
{
    public Material material;
    public Color color = Color.white;
    public string property;

    public void UpdateMaterial()
    {
        GetComponent<Image>().material = material;
    }

    public void SetColor(string property)
    {
        this.property = property;
        material.SetColor(property, color);
    }
}
