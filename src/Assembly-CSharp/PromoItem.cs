/*
 * Promoted-game entry holding a store id and a name; PlayClick opens a market URL built from
 * appID.
 */
using System;
using System.Net.Sockets;
using DG.Tweening;
using Belralin.CasualGames;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using Object = System.Object;
using Text = UnityEngine.UI.Text;

public class PromoItem : MonoBehaviour
{
    public string appID;
    public string appName;
    public Text nameText;
    public bool isEnabled;

    void Start()
    {
    }

    public void PlayClick()
    {
        Application.OpenURL("market://details?id=" + appID);
    }
}
