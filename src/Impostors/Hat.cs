/*
 * Serializable pair of front and back sprites for one hat.
 */
using System;
using UnityEngine;

[Serializable]
public class Hat
{
    public Sprite front, back;
}
