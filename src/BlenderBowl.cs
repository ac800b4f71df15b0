/*
 * Shows one of three bowl-content sprites at a time, so the bowl appears to fill in stages as
 * ChangeSprite is called with rising indexes.
 */
using UnityEngine;

public class BlenderBowl : MonoBehaviour {

	public GameObject IngrediantInBowl1;
	public GameObject IngrediantInBowl2;
	public GameObject IngrediantInBowl3;

	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Index 1, 2 or 3 enables that renderer and disables the other two; any other value leaves all
	/// three renderers as they were.
	/// </summary>
	public void ChangeSprite(int index) {
		Debug.Log("BlenderBowl的ChangeSprite()");

		if (index == 1) {
			IngrediantInBowl1.GetComponent<SpriteRenderer>().enabled = true;
			IngrediantInBowl2.GetComponent<SpriteRenderer>().enabled = false;
			IngrediantInBowl3.GetComponent<SpriteRenderer>().enabled = false;
		} else if (index == 2) {
			IngrediantInBowl1.GetComponent<SpriteRenderer>().enabled = false;
			IngrediantInBowl2.GetComponent<SpriteRenderer>().enabled = true;
			IngrediantInBowl3.GetComponent<SpriteRenderer>().enabled = false;
		} else if (index == 3) {
			IngrediantInBowl1.GetComponent<SpriteRenderer>().enabled = false;
			IngrediantInBowl2.GetComponent<SpriteRenderer>().enabled = false;
			IngrediantInBowl3.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
}
