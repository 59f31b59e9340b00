using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SharedData : MonoBehaviour
{
    public static SharedData instance;

    public List<Hat> hats;
    public List<Material> materials;
    public Sprite[] chatAvatars;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
