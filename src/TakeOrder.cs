/*
 * Holds two order objects set in the Inspector; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TakeOrder : MonoBehaviour
{
    public GameObject FloatingOrder;
    public GameObject FloatingFlavor;

    void Start()
    {

    }

    void Update()
    {

    }
}
