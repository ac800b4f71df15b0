/*
 * Shows the burger built in earlier steps. On start, each of three objects' SpriteRenderer gets
 * the sprite that its array holds at the stored choice index for that step.
 */
using UnityEngine;

public class BurgeReadySprite : MonoBehaviour {
	public Sprite[] Sprite1;
	public Sprite[] Sprite2;
	public Sprite[] Sprite3;
	public GameObject Choice1;
	public GameObject Choice2;
	public GameObject Choice3;

	// Use this for initialization
	void Start () {
		Choice1.GetComponent<SpriteRenderer>().sprite = Sprite1[GameDataBurger.Step1Choice];
		Choice2.GetComponent<SpriteRenderer>().sprite = Sprite2[GameDataBurger.Step2Choice];
		Choice3.GetComponent<SpriteRenderer>().sprite = Sprite3[GameDataBurger.Step3Choice];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
