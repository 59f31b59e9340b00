/*
 * Serializable record of a promoted game; the texture and sprite fields are left out of
 * serialization.
 */
using System;
using UnityEngine;

namespace Belralin.CasualGames
{
    [Serializable]
    public class PromoGame
    {
        public string gameName;
        public string gameId;
        public string picture;
        [NonSerialized] public Texture2D texture;
        [NonSerialized] public Sprite sprite;
    }
}
