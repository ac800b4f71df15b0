using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class UI_Avoider : MonoBehaviour
{
    /// <summary>
    /// True if any GraphicRaycaster on this object or its children hits the current mouse position.
    /// False when none hit or there are none.
    /// </summary>
    public bool isTouchOnUI()
    {
        // Needs a direct child named "EventSystem". Without it FindChild gives null and
        // GetComponent throws.
        var eventSystem = gameObject.transform.FindChild("EventSystem").GetComponent<EventSystem>();
        Transform[] children = this.GetComponentsInChildren<Transform>();
        foreach (var child in children)
        {
            GraphicRaycaster item = child.GetComponent<GraphicRaycaster>();
            if (item)
            {
                //Create the PointerEventData for the EventSystem
                PointerEventData ped = new PointerEventData(eventSystem);

                //Set required parameters, in this case, mouse position
                ped.pressPosition = Input.mousePosition;
                ped.position = Input.mousePosition;

                //Create list to receive all results
                List<RaycastResult> results = new List<RaycastResult>();

                //Raycast it
                item.Raycast(ped, results);
                if (results.Count > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
