/*
 * Slides its object along x from -13 to 0 with eased motion. Once it is within 0.1 units of the
 * end, it posts CharactorCreator_CreateSit a single time.
 */
using UnityEngine;
using System.Collections;

public class CharactorWalkToTable : MonoBehaviour {
	bool isExcuted = false;
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(Walk(-13, 0, 0.3f));
	}
	
	IEnumerator Walk(float startX, float endX, float speed)
    {  
        float t = 0.0f;  
        while (t < 1.0f) 
		{
            // At speed 0.3, t reaches 1 after about 3.3 seconds (1 / 0.3) whatever the frame rate.
            t += Time.deltaTime * speed;
            transform.position = new Vector3(Mathf.SmoothStep(startX, endX, t), transform.position.y, transform.position.z);
			if(Vector3.Distance(transform.position, new Vector3(endX, transform.position.y, transform.position.z)) < 0.1f && !isExcuted){
				isExcuted = true;
				NotificationCenter.DefaultCenter().PostNotification(this, "CharactorCreator_CreateSit");
				
				}
			yield return 0;
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
