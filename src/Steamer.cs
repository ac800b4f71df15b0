using UnityEngine;

/// <summary>
/// 笼屉
/// </summary>
public class Steamer : MonoBehaviour {

    //音效：鞭打
    public AudioClip ClipWhip;

	//音效：听得到的效果
	public AudioClip ClipEffect1;

    //音效：开火！
    public AudioClip ClipFire;

	// Use this for initialization
	void Start () {}

	// Update is called once per frame
	void Update () {}

    public void WhipSound()
    {
        if (ClipWhip != null)
        {
            SoundManager.instance.PlaySingle(ClipWhip);
        }
    }

	public void EffectSound()
	{
		if (ClipEffect1 != null)
		{
			SoundManager.instance.PlaySingle(ClipEffect1);
		}
	}

    public void FireSound()
    {
        if (ClipFire != null)
        {
            SoundManager.instance.PlaySingle(ClipFire);
        }

        // This post fires even when ClipFire is null, so both cooking buttons unlock regardless of
        // audio.
        NotificationCenter.DefaultCenter().PostNotification(this, "ButtonFire_EnableCanHit");
    }
}
