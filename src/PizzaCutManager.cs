/*
 * Steps through the cutting stages of the chosen flavor. Each "PizzaCutManager_CreateNext" post,
 * plus one call from Start, clears every object tagged "Ingrediant", waits a second and spawns
 * that step's piece and knife for GameDataPizza.FlavorID, then advances step. When step reaches
 * the length of the flavor-1 array, it plays the finish clip and particles and loads the
 * "KitchenAddPizza" scene after 3.5 seconds.
 */
using System.Collections;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PizzaCutManager : MonoBehaviour
{

    public GameObject[] Flavor1GOS;
	public GameObject[] Flavor1Knife;

    public GameObject[] Flavor2GOS;
	public GameObject[] Flavor2Knife;

    public GameObject[] Flavor3GOS;
	public GameObject[] Flavor3Knife;

    public AudioClip ClipFinish;
    public GameObject ParticleFinish;
    /// <summary>
    /// step starts at 1, so element 0 of each array is never spawned.
    /// </summary>
    int step = 1;

    // Use this for initialization
    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "PizzaCutManager_CreateNext");
    }
    void Start()
    {
        PizzaCutManager_CreateNext();
    }

    IEnumerator Start_PizzaCutManager_CreateNext()
    {

        #region 更換場景
        // The limit comes from Flavor1GOS for every flavor. Example: with 4 entries, steps 1 to 3
        // spawn and the fourth call finishes.
        if (step >= Flavor1GOS.Length)
        {
            SoundManager.instance.PlaySingle(ClipFinish);
            Instantiate(ParticleFinish);
            yield return new WaitForSeconds(3.5f);
            SceneManager.LoadScene("KitchenAddPizza");
        }
        #endregion

        #region 刪除消失物件
        GameObject[] goDestroys = GameObject.FindGameObjectsWithTag("Ingrediant");
        foreach (var go in goDestroys)
        {
            Destroy(go);
        }
        #endregion

        #region 建立新物件
        yield return new WaitForSeconds(1);
        if (GameDataPizza.FlavorID == 1)
        {
            if (Flavor1GOS[step] != null)
            {
                GameObject go = Instantiate(Flavor1GOS[step]);
                // Removing "(Clone)" lets lookups by the prefab name, such as GameObject.Find,
                // reach the instance.
                go.name = go.name.Replace("(Clone)", string.Empty);
            }

            if (Flavor1Knife[step] != null)
            {
                GameObject go = Instantiate(Flavor1Knife[step]);
                go.name = go.name.Replace("(Clone)", string.Empty);
            }
        }
        else if (GameDataPizza.FlavorID == 2)
        {
            if (Flavor2GOS[step] != null)
            {
                GameObject go = Instantiate(Flavor2GOS[step]);
                go.name = go.name.Replace("(Clone)", string.Empty);

            }
            if (Flavor2Knife[step] != null)
            {
                GameObject go = Instantiate(Flavor2Knife[step]);
                go.name = go.name.Replace("(Clone)", string.Empty);
            }
        }
        else if (GameDataPizza.FlavorID == 3)
        {
            if (Flavor3GOS[step] != null )
            {
                GameObject go = Instantiate(Flavor3GOS[step]);
                go.name = go.name.Replace("(Clone)", string.Empty);
            }
            if (Flavor3Knife[step] != null)
            {
                GameObject go = Instantiate(Flavor3Knife[step]);
                go.name = go.name.Replace("(Clone)", string.Empty);
            }
        }
        // step advances even when FlavorID is not 1, 2 or 3 and nothing was spawned.
        step++;
        #endregion
    }
    void PizzaCutManager_CreateNext()
    {
        StartCoroutine(Start_PizzaCutManager_CreateNext());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
