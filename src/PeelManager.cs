/*
 * Counts peel notifications. Each "PeelManager_AddCount" post raises count, and once it reaches
 * PeelCount (2 by default) it posts "PizzaCutManager_CreateNext" and destroys the object named
 * DestroyName. Start spawns the PeelTips prefab.
 */
using AssemblyCSharp;
using UnityEngine;

public class PeelManager : MonoBehaviour
{
    public string DestroyName;
    public int PeelCount = 2;
    public GameObject PeelTips;
    int count;

	// Use this for initialization
	void Awake ()
	{
        NotificationCenter.DefaultCenter().AddObserver(this, "PeelManager_AddCount");
	}

    void Start()
    {
        Instantiate(PeelTips);
    }

    void PeelManager_AddCount()
    {
        count++;
        if(count>=PeelCount)
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "PizzaCutManager_CreateNext");
            Destroy(GameObject.Find(DestroyName));
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
