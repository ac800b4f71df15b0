using UnityEngine;

/// <summary>
/// 精灵控制器。
/// </summary>
public class SpriteController : MonoBehaviour {

    //精灵数组
    public Sprite[] Sprites;
    // Use this for initialization
    void Start () {
        //根据GameData2.CurrentOrderID来设置贴图
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[GameData2.CurrentOrderID - 1];

    }

    // Update is called once per frame
    void Update () {
	
	}
}
