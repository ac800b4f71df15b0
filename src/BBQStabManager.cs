/*
 * Spawns BBQ sticks one at a time and, after the last one, scores the round and loads the roasting
 * scene. Each BBQStabManager_CreateNext notification clears objects tagged Ingrediant, then
 * instantiates the next stick, its emitter and a tips board for the current flavor.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BBQStabManager : MonoBehaviour {
    public GameObject[] BBQStab;
    public GameObject[] Emitter;
    public GameObject[] TipsBoard;
    /// <summary>
    /// Starts at 1, so element 0 of BBQStab and Emitter is never spawned. With three entries, the
    /// calls spawn 1 and 2, and the third call moves on.
    /// </summary>
    private int Step = 1;

    // Use this for initialization
    void Start () {
        BBQStabManager_CreateNext();
    }

    void Awake()
    {
        // Subscribed in Awake so the observer exists before Start makes the first call.
        NotificationCenter.DefaultCenter().AddObserver(this,"BBQStabManager_CreateNext");
    }


    private void BBQStabManager_CreateNext()
    {
        if(Step >= BBQStab.Length)
        {
            StartCoroutine(Start_GoToNextScenes());
            return;
        }

        //destroy all ingrediants
        var IngrediantSet = GameObject.FindGameObjectsWithTag("Ingrediant");
        foreach(var item in IngrediantSet)
        {
            Destroy(item);
        }

        //Start instantiate
        var stick = Instantiate(BBQStab[Step]);
        stick.GetComponent<StabHead>().Step = Step;
        Instantiate(Emitter[Step]);

        Instantiate(TipsBoard[GameDataPizza.FlavorID]);

        Step++;
    }

    private IEnumerator Start_GoToNextScenes()
    {
        GameDataPizza.CaculateBBQStep1Score();
        GameDataPizza.CaculateBBQStep2Score();

        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");
        yield return new WaitForSeconds(3.5f);

        GameDataPizza.PizzaHeartStep++;
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");
        yield return new WaitForSeconds(3.5f);

        SceneManager.LoadScene("KitchenRoastBBQ");
    }

    // Update is called once per frame
    void Update () {
	
	}
}
