using UnityEngine;

/// <summary>
/// Has no fields or behaviour, so adding it to a scene changes nothing.
/// </summary>
public class KaoYaStageManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
