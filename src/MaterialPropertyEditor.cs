using UnityEngine;
using UnityEngine.UI;

public class MaterialPropertyEditor : MonoBehaviour
{
    public Material material;
    public Color color = Color.white;
    public string property;

    public void UpdateMaterial()
    {
        var image = GetComponent<Image>();
        if (image != null)
            image.material = material;
    }

    public void SetColor(string property)
    {
        this.property = property;
        var image = GetComponent<Image>();
        if (image != null)
            image.color = color;
    }
}
