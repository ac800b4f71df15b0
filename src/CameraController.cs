/*
 * Pans the camera once on first entry, from minPosX to maxPosX and back, and stores "n" so later
 * entries skip the pan. HomeDrag is disabled for the whole pan so player drags do not move the
 * camera during it.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

    private Vector3 originalPos;

    public float minPosX = -14.3f;
    public float maxPosX = 14.3f;

    public float speed = 0.5f;

	void Start () {
        originalPos = this.gameObject.transform.position;

        if ( GameDataPizza.GetFirstTimeEnter() == "y")
        {
            CameraShowUp();
            GameDataPizza.SetFirstTimeEnter("n");
        }
	
	}
	
	void Update () {
	
	}

    public void CameraShowUp() {

        StartCoroutine(showUp(minPosX, maxPosX, speed));

    }

    public IEnumerator showUp(float startX, float endX, float speed)
    {
        this.gameObject.GetComponent<HomeDrag>().enabled = false;

        float t = 0.0f;
        while (t < 1.0f)
        {
            // With speed 0.5 each leg lasts about 2 seconds, and SmoothStep clamps t to 1, so the
            // last step lands exactly on the end X.
            t += Time.deltaTime * speed;
            transform.position = new Vector3(Mathf.SmoothStep(startX, endX, t), transform.position.y, transform.position.z);
            yield return 0;
        }

        t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime * speed;
            transform.position = new Vector3(Mathf.SmoothStep(endX, startX, t), transform.position.y, transform.position.z);
            yield return 0;
        } 

        this.gameObject.GetComponent<HomeDrag>().enabled = true;
    }

}
