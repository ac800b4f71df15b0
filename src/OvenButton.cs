/*
 * Starts the oven countdown on a press and release of this object. The press raycasts at the
 * cursor and records the name of a hit collider whose tag contains "Ingrediant". The release posts
 * "MicrowaveOven_StartCountDown" and disables the knob's OvenKnob component, so the time setting
 * stops changing.
 */
using UnityEngine;

public class OvenButton : MonoBehaviour
{
    public Sprite SpriteButtonOn;
    public Sprite SpriteButtonOff;
    public GameObject OvenKnob;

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
        // whowasclicked keeps the last tagged name, so a release counts only if the latest tagged
        // press hit this object.
        if (whowasclicked != this.gameObject.name) return;
        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            isMouseDown = false;
            NotificationCenter.DefaultCenter().PostNotification(this, "MicrowaveOven_StartCountDown");
            OvenKnob.GetComponent<OvenKnob>().enabled = false;
        }

	}
}
