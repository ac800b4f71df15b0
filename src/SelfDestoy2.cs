using UnityEngine;
using System.Collections;

public class SelfDestoy2 : MonoBehaviour
{
    /// <summary>
    /// Delay in seconds, counted from Start.
    /// </summary>
    public float SelfDestroySeconds = 3;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(StartDestroy());
    }

    IEnumerator StartDestroy()
    {
        yield return new WaitForSeconds(SelfDestroySeconds);
        Debug.Log("还是destroy了");
        // This removes the whole GameObject, including its children.
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
