using UnityEngine;

public class Tips2Stick : MonoBehaviour {


    public Sprite[] Sprites;


	// Use this for initialization
	void Start () {
        Tips2Stick_Refresh();
	}

    private void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "Tips2Stick_Refresh");
    }

    void Tips2Stick_Refresh()
    {
        // Stick2Stage indexes Sprites directly, so Sprites needs one entry for every stage value.
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.Stick2Stage];
    }

	// Update is called once per frame
	void Update () {
	
	}
}
