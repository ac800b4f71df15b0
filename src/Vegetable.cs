using UnityEngine;
/// <summary>
/// 蔬菜，按步骤切换sprite
/// </summary>
public class Vegetable : MonoBehaviour
{
    public string vegetableName;
    public Sprite[] sprSteps;
    // Use this for initialization
    void Start()
    {
        // Announces this vegetable by name from Start, so listeners registered in Awake already
        // hear it.
        NotificationCenter.DefaultCenter().PostNotification(this, "StaticObject_RereshWhoTouchMe", vegetableName);
        NotificationCenter.DefaultCenter().PostNotification(this, "BlenderVegetable_WhoToBlend", vegetableName);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeSprite(int index)
    {
        // index is 1-based: step 1 shows sprSteps[0], so valid values run from 1 to
        // sprSteps.Length.
        gameObject.GetComponent<SpriteRenderer>().sprite = sprSteps[index - 1];
    }
}
