using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Holds a StoveButton reference for the Inspector. This class runs no logic itself.
/// </summary>
public class Stove : MonoBehaviour {

  public GameObject StoveButton;

	// Use this for initialization
	void Awake () 
	{
    
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
