using UnityEngine;

public class restaurant1CharactorCreator : MonoBehaviour {
	
	public float WalkingYPos;
	public GameObject[] charactorSit;
	// Use this for initialization
	void Start () 
	{
		// The current character index must be within charactorSit. The seated customer is placed
		// at x 0, z -2.
		Instantiate(charactorSit[GameDataPizza.CurrentCharactorIndex], new Vector3(0, WalkingYPos, -2), Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
