/*
 * Steps through the cutting stages. Each "PizzaCutManager_CreateNext" notification, plus one call
 * from Start, runs a coroutine. The coroutine clears "Ingrediant"-tagged objects, waits a second
 * and spawns the food and knife prefabs at index step for flavor 1 or 2, then increments step.
 * When step reaches Flavor1GOS.Length, it plays the finish sound and particle and, after 3.5 s,
 * loads "KitchenAddBBQ".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BBQCutManager : MonoBehaviour
{


    public GameObject[] Flavor1GOS;
    public GameObject[] Flavor1Knife;
    public GameObject[] Flavor2GOS;
    public GameObject[] Flavor2Knife;
    /// <summary>
    /// 完成后的播报
    /// </summary>
    public AudioClip ClipFinish;
    public GameObject ParticleFinish;

    /// <summary>
    /// step starts at 1, so index 0 of each array is never spawned here.
    /// </summary>
    int step = 1;

    void Awake()
    {
        //下一步响应器
        NotificationCenter.DefaultCenter().AddObserver(this, "PizzaCutManager_CreateNext");
    }
	// Use this for initialization
	void Start () {
        PizzaCutManager_CreateNext();

	}
	
	// Update is called once per frame
	void Update () {
	
	}


    IEnumerator Start_BBQCutManager_CreateNext()
    {
        //最后一个物体添加成功，就停止
        if (step >= Flavor1GOS.Length)
        {
            //播报
            SoundManager.instance.PlaySingle(ClipFinish);
            Instantiate(ParticleFinish);

            yield return new WaitForSeconds(3.5f);

            //进入下一个场景
            SceneManager.LoadScene("KitchenAddBBQ");
        }



        GameObject[] goDestroys = GameObject.FindGameObjectsWithTag("Ingrediant");

        foreach (var go in goDestroys)
        {
            Destroy(go);
        }

        // The one-second pause separates clearing the old pieces from showing the new ones.
        yield return new WaitForSeconds(1.0f);

        if (GameDataPizza.FlavorID == 1)
        {
            // A null entry skips that piece for this stage; step still advances.
            if (Flavor1GOS[step] != null)
            {
                GameObject goCreate = Instantiate(Flavor1GOS[step]);
                goCreate.name = goCreate.name.Replace("(Clone)", string.Empty);
            }


            if (Flavor1Knife[step] != null)
            {
                GameObject goCreateIngediant = Instantiate(Flavor1Knife[step]);
                goCreateIngediant.name = goCreateIngediant.name.Replace("(Clone)", string.Empty);

            }
        }
        else if (GameDataPizza.FlavorID == 2)
        {
            if (Flavor2GOS[step] != null)
            {
                GameObject goCreate = Instantiate(Flavor2GOS[step]);
                goCreate.name = goCreate.name.Replace("(Clone)", string.Empty);

            }


            if (Flavor2Knife[step] != null)
            {
                GameObject goCreateIngediant = Instantiate(Flavor2Knife[step]);
                goCreateIngediant.name = goCreateIngediant.name.Replace("(Clone)", string.Empty);

            }
        }

        // A FlavorID other than 1 or 2 spawns nothing, but step still advances.
        step++;
    }

    private void PizzaCutManager_CreateNext()
    {
        StartCoroutine(Start_BBQCutManager_CreateNext());
    }


}
