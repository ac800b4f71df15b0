using UnityEngine;

/// <summary>
/// The patty in the pan. Its sprite shows how far it has cooked: CookingFood_StartCook shows the
/// first cooking sprite, and each CookingFood_ChangeSprite, at the end of a cooking step, the next.
/// </summary>
public class CookingFood : MonoBehaviour {

	public Sprite[] Sprites;

	private int spriteIndex;

	void Awake() {
		NotificationCenter.DefaultCenter().AddObserver(this, "CookingFood_StartCook");
		NotificationCenter.DefaultCenter().AddObserver(this, "CookingFood_ChangeSprite");
	}

	void CookingFood_StartCook() {
		spriteIndex = 0;
		gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[spriteIndex];
	}

	void CookingFood_ChangeSprite() {
		spriteIndex++;
		gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[spriteIndex];
	}
}
