using DG.Tweening;
using Framework;
using Framework.Audio;
using Framework.UI;
using ZaldevoGames;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.UI;

public class Level55 : MonoBehaviour
{
    public GameObject tail;

    public GameObject sad;

    public GameObject happy;

    private float dragTime;

    public void OnDrag()
    {
        this.dragTime = 0f;
        foreach (GameObject gameObject in new GameObject[]
        {
            this.tail,
            this.sad,
            this.happy
        })
        {
            foreach (GameObject gameObject2 in new GameObject[]
            {
                gameObject.transform.GetChild(0).gameObject,
                gameObject.transform.GetChild(1).gameObject,
                gameObject.transform.GetChild(2).gameObject,
                gameObject.transform.GetChild(3).gameObject
            })
            {
                if (gameObject2.gameObject.transform.position != new Vector3(0f, -3.65f, 0f))
                {
                    this.dragTime += gameObject2.gameObject.GetComponent<DragCheckComplete>().dragTime;
                }
            }
        }
    }
}
