/*
 * Moves the object sideways, opposite to the horizontal mouse drag, at a scale of 80 per second.
 */
using UnityEngine;

public class CameraDrag : MonoBehaviour {


	void Start () {
	
	}
	
	void Update () {
	    
	}

    void OnGUI()
    {
        if (Event.current.type == EventType.MouseDrag)
        {
            float X_axispos = Input.GetAxis("Mouse X");

            transform.Translate(new Vector3(-X_axispos, 0, 0) * Time.deltaTime * 80);
        }
    }
}
