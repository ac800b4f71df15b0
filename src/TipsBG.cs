/*
 * Hint tile that listens for "TipsBG_GotIt". When the posted number equals CorrectNuber, it shows
 * SpriteColor and counts a correct stab.
 */
using UnityEngine;

public class TipsBG : MonoBehaviour {

    /// <summary>
    /// 正确的数字
    /// </summary>
    public int CorrectNuber;

    public Sprite SpriteColor;

    public GameObject goSprite;

    private void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "TipsBG_GotIt");
    }

    void TipsBG_GotIt(Notification noti)
    {
        // Data must be a boxed int or the cast throws. A repeated match counts again.
        int num = (int)noti.data;
         if (num == this.CorrectNuber)
         {
               goSprite.GetComponent<SpriteRenderer>().sprite = SpriteColor;
             GameDataPizza.StabCorrectTimes++;
         }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
