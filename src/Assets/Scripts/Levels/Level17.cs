/*
 * Level component with dog, dogEatting, ring and shit objects and a DogEat handler.
 */
using UnityEngine;

public class Level17 : MonoBehaviour
{
    public GameObject dog;
    public GameObject dogEatting;
    public GameObject ring;
    public GameObject shit;

    public void DogEat()
    {
    }
}
