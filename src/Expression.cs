/*
 * Swaps the Animal's sprite to a mood picked from a score, using the current character index to
 * choose which character's sprite is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Expression : MonoBehaviour
{

  public Sprite[] GroomySprite;

  public Sprite[] HappySprite;

  public Sprite[] AngrySprite;

  public GameObject Animal;

    void Start()
    {
        
    }

  public void SelfDestoy()
  {
    Destroy(gameObject);
  }

  public void SetExpression(int score)
  {
    // A score of 3 gives the happy sprite, 2 the GroomySprite entry and 1 the angry sprite; any
    // other score leaves the sprite unchanged.
    if(score == 3)
      Animal.GetComponent<SpriteRenderer>().sprite = HappySprite[GameDataBurger.CurrentCharactorIndex];
    else if(score == 2)
      Animal.GetComponent<SpriteRenderer>().sprite = GroomySprite[GameDataBurger.CurrentCharactorIndex];
    else if(score == 1)
      Animal.GetComponent<SpriteRenderer>().sprite = AngrySprite[GameDataBurger.CurrentCharactorIndex];
  }

    // Update is called once per frame
    void Update()
    {
        
    }
}
