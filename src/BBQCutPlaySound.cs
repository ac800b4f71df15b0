using UnityEngine;

/// <summary>
/// 播放声音
/// </summary>
public class BBQCutPlaySound : MonoBehaviour
{

    public AudioClip ClipPeelOffTheShrimp;
    public AudioClip ClipCutTheFoodToPieces; 
    
	// Use this for initialization
	void Start () {
        // Plays the voice line for the current flavour once on creation. Other flavour ids stay
        // silent.
        if (GameDataPizza.FlavorID == 1)
        {
            SoundManager.instance.PlaySingle2(ClipCutTheFoodToPieces);
        }
        else if (GameDataPizza.FlavorID == 2)
        {
            SoundManager.instance.PlaySingle2(ClipPeelOffTheShrimp);
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
