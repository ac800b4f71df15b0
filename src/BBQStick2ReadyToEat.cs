/*
 * Shows a finished stick with its four chosen ingredients. Number selects which stick's ingredient
 * ids are read from GameDataPizza. Any value other than 1 or 2 leaves the sprites as the scene set
 * them.
 */
using UnityEngine;

public class BBQStick2ReadyToEat : MonoBehaviour {
    public int Number;
    public GameObject StickIngrediant1;
    public GameObject StickIngrediant2;
    public GameObject StickIngrediant3;
    public GameObject StickIngrediant4;
    /// <summary>
    /// Indexed directly by ingredient id, so an id of 9 needs at least ten entries. Element 0 is
    /// only read for an id of 0.
    /// </summary>
    public Sprite[] Sprites;

    // Use this for initialization
    void Start () {
        InitSprite();
    }

    private void InitSprite()
    {
        if(Number == 1)
        {
            StickIngrediant1.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.BBQ1Ingrediant1];
            StickIngrediant2.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.BBQ1Ingrediant2];
            StickIngrediant3.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.BBQ1Ingrediant3];
            StickIngrediant4.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.BBQ1Ingrediant4];
        }
        else if(Number == 2)
        {
            StickIngrediant1.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.BBQ2Ingrediant1];
            StickIngrediant2.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.BBQ2Ingrediant2];
            StickIngrediant3.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.BBQ2Ingrediant3];
            StickIngrediant4.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.BBQ2Ingrediant4];
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
