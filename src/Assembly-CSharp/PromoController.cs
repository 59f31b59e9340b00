/*
 * Downloads a JSON list of promoted games from linkUrl at start and adds one PromoItem per game to
 * a content transform, skipping the running app. Each item gets its name and id at once and its
 * picture later, from a separate coroutine that downloads a texture and turns it into a sprite.
 * Awake sets the static instance before Start sends the request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belralin.CasualGames;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

public class PromoController : MonoBehaviour
{
    public static PromoController instance;

    public string linkUrl;
    public PromoItem promoItemPrefab;
    public List<PromoGame> games;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StartCoroutine(GetJson());
    }

    private IEnumerator GetJson()
    {
        using (var webRequest = UnityWebRequest.Get(linkUrl))
        {
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.LogError("Error: " + webRequest.error);
            }
            else
            {
                // On success the text is parsed into games and the items are built under
                // GameController.instance.promoContent; on failure only an error is logged and no
                // items are created.
                Debug.LogError("Succesfull " + webRequest.downloadHandler.text);
                var json = webRequest.downloadHandler.text;
                games = JsonHelper.List<PromoGame>(json);
                Debug.LogError("Games " + games.Count);
                AddPromo(GameController.instance.promoContent);
            }
        }
    }

    public static IEnumerator DownloadPicture(string url, Action<string, Texture2D> callback)
    {
        // Up to four attempts are made, with a one-second wait after each failure; if all four
        // fail the callback is never invoked.
        for (int i = 0; i < 4; i++)
        {
            using (var webRequest = UnityWebRequestTexture.GetTexture(url))
            {
                yield return webRequest.SendWebRequest();

                if (webRequest.isNetworkError || webRequest.isHttpError)
                {
                    Debug.LogError("Error downloading: " + webRequest.error);
                    yield return new WaitForSeconds(1);
                }
                else
                {
                    DownloadHandlerTexture dht = (DownloadHandlerTexture) webRequest.downloadHandler;
                    Texture2D tex = dht.texture;
                    callback(url, tex);
                    yield return url;
                    break;
                }
            }
        }
    }

    public void OnDownloadComplete(string url, Texture2D texture2D)
    {
        Debug.LogError("Download complete " + url);
        // Only the first game whose picture equals the url is updated, and its sprite covers the
        // whole texture with a centred pivot.
        if (games.Exists(x => x.picture == url))
        {
            Debug.LogError("Download found " + url);
            var game = games.Find(x => x.picture == url);
            game.texture = texture2D;
            game.sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height),
                new Vector2(0.5f, 0.5f));
        }
    }

    [ContextMenu("ToJson")]
    public void ToJson()
    {
        Debug.LogError(JsonHelper.ToJson(games.ToArray()));
    }

    public void AddPromo(Transform content)
    {
        var appName = GOControllerBase.instance.appName;

        games.ForEach(g =>
        {
            // The game whose name equals the running app's appName gets no item, so the app does
            // not list itself.
            if (g.gameName != appName)
            {
                var promo = Instantiate(promoItemPrefab, content);
                // Resetting the local transform gives each item zero offset, unit scale and no
                // rotation under the content parent.
                promo.transform.localPosition = Vector3.zero;
                promo.transform.localScale = Vector3.one;
                promo.transform.localRotation = Quaternion.identity;
                promo.nameText.text = g.gameName;
                promo.appID = g.gameId;
                promo.appName = g.gameName;
                // Each lambda captures its own promo, so every downloaded sprite lands on the item
                // it belongs to even when downloads finish out of order.
                StartCoroutine(DownloadPicture(g.picture, (s, texture2D) =>
                {
                    promo.GetComponent<Image>().sprite = Sprite.Create(texture2D,
                        new Rect(0, 0, texture2D.width, texture2D.height),
                        new Vector2(0.5f, 0.5f));
                }));
            }
        });
    }
}
