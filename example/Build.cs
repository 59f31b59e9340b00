/*
 * Creates scene objects for the hand-built scenes. Every helper goes through Object, and UI
 * helpers add a RectTransform first. Text, Image and Button then put their component on such an
 * object and return that component so calls can be chained.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Build
{
    public static GameObject Object(string name, GameObject parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        // Passing false keeps the new object's local position, rotation and scale as they are,
        // instead of changing them to keep its world pose under the parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static GameObject Ui(string name, GameObject parent = null) => Object(name, parent, typeof(RectTransform));

    public static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component => Ui(name, parent).AddComponent<T>();

    public static Text Text(string name, GameObject parent, string text)
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent, Sprite sprite = null)
    {
        var image = Add<Image>(name, parent);
        image.sprite = sprite;
        return image;
    }

    public static Button Button(string name, GameObject parent, UnityAction onClick = null)
    {
        // The Image is added first so the Button sits on an object that already has a graphic; the
        // click listener is optional.
        var button = Image(name, parent).gameObject.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// The sprite covers the whole texture with its pivot at the centre, so a 100 by 100 texture
    /// gives a rect from (0,0) to (100,100) and a pivot of (0.5,0.5).
    /// </summary>
    public static Sprite Sprite(string name, int width = 100, int height = 100) =>
        UnityEngine.Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));

    public static Camera Camera()
    {
        var go = Object("Main Camera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0f, 0f, -10f);
        return go.AddComponent<Camera>();
    }

    public static GameObject Prefab(GameObject go) => Engine.MakePrefab(go);
}
