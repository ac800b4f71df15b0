/*
 * Shows the finished sandwich once at Start by giving each of four choice renderers the sprite
 * indexed by the matching step choice in GameDataBurger.
 */
using UnityEngine;

	public class SandwichReadySprite : MonoBehaviour 
	{
	  public Sprite[] Sprite1;

	  public Sprite[] Sprite2;

	  public Sprite[] Sprite3;

	  public Sprite[] Sprite4;

	  public GameObject Choice1;
	  public GameObject Choice2;
	  public GameObject Choice3;
	  public GameObject Choice4;

	  
	  // Use this for initialization
	  void Start () 
	  {	    
	    // Each array needs more entries than its choice value; a choice of 2 needs at least three
	    // sprites.
	    Choice1.GetComponent<SpriteRenderer>().sprite = Sprite1[GameDataBurger.Step1Choice];
	    Choice2.GetComponent<SpriteRenderer>().sprite = Sprite2[GameDataBurger.Step2Choice];
	    Choice3.GetComponent<SpriteRenderer>().sprite = Sprite3[GameDataBurger.Step3Choice];
	    Choice4.GetComponent<SpriteRenderer>().sprite = Sprite4[GameDataBurger.Step4Choice];

	  }

	  // Update is called once per frame
	  void Update () 
	  {
	    
	  }
	}
