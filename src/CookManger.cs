using UnityEngine;

/// <summary>
/// Runs the frying steps in order. The stove can be pressed once the oil is in (Step2). The patty
/// in the pan (Step4) and the end of the first two cooking steps (Step5, Step7) each bring a
/// PancakeTuner, which UI_CookPercentage removes when its step ends. After the last cooking step
/// (Step9) the stove can be pressed again to turn the fire off.
/// </summary>
public class CookManger : MonoBehaviour {

	public GameObject PancakeTuner;

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "CookManger_Step2");
		NotificationCenter.DefaultCenter().AddObserver(this, "CookManger_Step4");
		NotificationCenter.DefaultCenter().AddObserver(this, "CookManger_Step5");
		NotificationCenter.DefaultCenter().AddObserver(this, "CookManger_Step7");
		NotificationCenter.DefaultCenter().AddObserver(this, "CookManger_Step9");
	}

	void CookManger_Step2() {
		NotificationCenter.DefaultCenter().PostNotification(this, "StoveButton_ControlCanPressed", true);
	}

	void CookManger_Step4() {
		CreatePancakeTuner();
	}

	void CookManger_Step5() {
		CreatePancakeTuner();
	}

	void CookManger_Step7() {
		CreatePancakeTuner();
	}

	void CookManger_Step9() {
		NotificationCenter.DefaultCenter().PostNotification(this, "StoveButton_ControlCanPressed", true);
	}

	void CreatePancakeTuner() {
		// UI_CookPercentage finds the tuner by the name "PancakeTuner".
		GameObject go = Instantiate(PancakeTuner) as GameObject;
		go.name = go.name.Replace("(Clone)", string.Empty);
	}
}
