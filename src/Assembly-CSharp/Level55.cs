/*
 * OnDrag rebuilds dragTime from zero on every call, so earlier drags never accumulate. It visits
 * the first four children of tail, sad and happy, twelve pieces in all, so each group needs at
 * least four children. It adds the DragCheckComplete dragTime of every piece not at the world
 * point (0, -3.65, 0).
 */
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
        foreach (GameObject group in new GameObject[]
        {
            this.tail,
            this.sad,
            this.happy
        })
        {
            foreach (GameObject piece in new GameObject[]
            {
                group.transform.GetChild(0).gameObject,
                group.transform.GetChild(1).gameObject,
                group.transform.GetChild(2).gameObject,
                group.transform.GetChild(3).gameObject
            })
            {
                // Unity's Vector3 comparison is approximate, so a piece within a tiny distance of
                // that point counts as unmoved.
                if (piece.transform.position != new Vector3(0f, -3.65f, 0f))
                {
                    this.dragTime += piece.GetComponent<DragCheckComplete>().dragTime;
                }
            }
        }
    }
}
