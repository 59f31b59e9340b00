/*
 * Lets JsonUtility, which cannot read or write a bare JSON array, handle arrays by wrapping them
 * in an object with one Items field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belralin.CasualGames
{
    public static class JsonHelper
    {
        public static List<T> List<T>(string json)
        {
            return new List<T>(JsonUtility.FromJson<Wrapper<T>>("{\"Items\":" + json + "}").Items);
        }

        public static string ToJson<T>(T[] array)
        {
            string json = JsonUtility.ToJson(new Wrapper<T> { Items = array });
            // Strips the wrapper: {"Items":[1,2]} has 9 characters before the array and one
            // closing brace after it, leaving [1,2].
            return json.Substring(9, json.Length - 10);
        }

        [Serializable]
        private class Wrapper<T>
        {
            public T[] Items;
        }
    }
}
