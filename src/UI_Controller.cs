/*
 * Slides the main camera between two x positions from cameraPosX when the forward and back buttons
 * are pressed. It shows only the button that can still move and eases the camera there in a
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_Controller : MonoBehaviour 
{

	public float[] cameraPosX;
	public GameObject btnForword;
	public GameObject btnBack;

	private int currentIndex;
	
	// Use this for initialization
	void Start () {
		btnForword.GetComponent<Button>().onClick.AddListener(()=>{Forward();});
		btnBack.GetComponent<Button>().onClick.AddListener(()=>{Back();});
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Forward(){
		// currentIndex only takes the values 0 or 1, so only the first two cameraPosX entries are
		// used.
		if(currentIndex < 1){
			currentIndex ++;

			btnForword.GetComponent<Button>().enabled = false;
			btnForword.GetComponent<Image>().enabled = false;
			btnBack.GetComponent<Button>().enabled = true;
			btnBack.GetComponent<Image>().enabled = true;

			// Stopping any running slide first lets the new one start from wherever the camera is
			// now, so two slides never fight over the position.
			StopAllCoroutines();
			StartCoroutine(goToPosition(Camera.main.transform.position.x, cameraPosX[currentIndex], 0.5f));
		}
	}

	void Back(){
		if(currentIndex > 0){
			currentIndex --;

			btnBack.GetComponent<Button>().enabled = false;
			btnBack.GetComponent<Image>().enabled = false;
			btnForword.GetComponent<Button>().enabled = true;
			btnForword.GetComponent<Image>().enabled = true;

			StopAllCoroutines();
			StartCoroutine(goToPosition(Camera.main.transform.position.x, cameraPosX[currentIndex], 0.5f));
		}
	}

	public IEnumerator goToPosition(float startX, float endX, float speed)
	{
		float t = 0;
		
		while(t < 1)
		{
			// With speed 0.5, t grows by half per second and reaches 1 after about 2 seconds;
			// SmoothStep eases the start and the end.
			t += Time.deltaTime * speed;
			
			Camera.main.transform.position = new Vector3(Mathf.SmoothStep(startX, endX, t), Camera.main.transform.position.y, Camera.main.transform.position.z);
			yield return 0;
		}
	}
}
