/*
 * Sets the oven time. Each press and release on this knob, detected as in OvenButton, turns it 90
 * more degrees and stores 30 seconds per click in GameDataPizza.OvenSeconds. It shows that time as
 * mm:ss, in red at exactly 180 seconds. It also re-enables the OvenButton component.
 */
using System;
using AssemblyCSharp;
using UnityEngine;

public class OvenKnob : MonoBehaviour {

    public GameObject TimeText;
    public GameObject OvenButton;
	Vector3 lastMousePosition = Vector3.zero;//得取上次滑鼠的位置
	Vector3 originalPos;//物件原始位置
	bool isMouseDown = false;
	string whowasclicked;//取得是誰被點
    int clickTimes;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hitInfo.collider != null)
			{
                if (hitInfo.collider.tag.Contains("Ingrediant"))
				{
					isMouseDown = true;
					whowasclicked = hitInfo.collider.name;
				}
			}
		}
		if (whowasclicked != this.gameObject.name) return;
		if (Input.GetMouseButtonUp(0) && isMouseDown)
		{
			isMouseDown = false;
			lastMousePosition = Vector3.zero;
		    OvenButton.GetComponent<OvenButton>().enabled = true;
            clickTimes++;
            // clickTimes is counted first, so from the eleventh click on the knob stays at 10
            // clicks, 300 seconds and "05:00".
            if (clickTimes > 10) return;
            const float zAngle = -90;
		    gameObject.transform.rotation = Quaternion.AngleAxis(zAngle * clickTimes, Vector3.forward);
		    string timeText = "00:00";
            GameDataPizza.OvenSeconds = 30 * clickTimes;
		    // Example: 3 clicks give 90 seconds, which the zero DateTime formats as "01:30".
		    DateTime time = new DateTime().AddSeconds(GameDataPizza.OvenSeconds);
		    timeText = time.ToString("mm:ss");

            if(clickTimes == 6) TimeText.GetComponent<TextMesh>().color = Color.red;
            else TimeText.GetComponent<TextMesh>().color = Color.white;
		    TimeText.GetComponent<TextMesh>().text = timeText;

		}
	}
}
