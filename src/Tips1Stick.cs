using UnityEngine;

public class Tips1Stick : MonoBehaviour {


    public Sprite[] Sprites;


	// Use this for initialization
	void Start () {
        Tips1Stick_Refresh();
	}

    private void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "Tips1Stick_Refresh");
    }

    void Tips1Stick_Refresh()
    {
        // Stick1Stage indexes Sprites directly, so Sprites needs one entry for every stage value.
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[GameDataPizza.Stick1Stage];
    }

	// Update is called once per frame
	void Update () {
	
	}
}
