using UnityEngine;

public class BBQManager : MonoBehaviour
{

    /// <summary>
    /// Holds the pepper bottle reference assigned in the Inspector.
    /// </summary>
    public GameObject PepperBottle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
