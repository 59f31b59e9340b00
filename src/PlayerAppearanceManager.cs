/*
 * Holds a list of player models, each carrying a flash prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAppearanceManager : MonoBehaviour
{
    public List<PlayerModel> playerModels;

    [Serializable]
    public class PlayerModel
    {
        public GameObject flashPrefab;
    }
}
