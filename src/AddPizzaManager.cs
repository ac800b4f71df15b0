/*
 * Runs the ingredient-adding sequence for a pizza. Each "AddPizzaManager_CreateNext" notification,
 * plus one call from Start, advances the shared GameDataPizza.PizzaStep. It then picks the prefab
 * array for GameDataPizza.FlavorID, clears objects tagged "Ingrediant" and spawns the prefab at
 * the new step. From step 3 on, it also moves the highlighted circle tip forward and posts the
 * step to the star UI. When the step reaches the array length, a coroutine plays the success
 * effects, raises the heart step and loads the stove scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 添加披萨 加入原料管理
/// 按口味选择一组原料，逐个产生
/// </summary>
public class AddPizzaManager : MonoBehaviour
{


    public GameObject[] Ingrediants1;
    public GameObject[] Ingrediants2;
    public GameObject[] Ingrediants3;

    //便于教育，并非手动添加下去的物品
    public GameObject[] CircleTips;

    public AudioClip ClipSuccess;
    public GameObject SuccessParticle;

	// Use this for initialization
	void Start () {
        AddPizzaManager_CreateNext();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Awake()
    {
        //检测下一个组件是否可以产生
        NotificationCenter.DefaultCenter().AddObserver(this, "AddPizzaManager_CreateNext");
        NotificationCenter.DefaultCenter().AddObserver(this, "AddPizzaManager_EnableCircle");
    }

    private void AddPizzaManager_CreateNext()
    {
        // The step is incremented before use, so the spawned prefab is at the old value plus one.
        // For example, PizzaStep 0 before the call spawns Ingrediants[1].
        GameDataPizza.PizzaStep++;

        GameObject[] Ingrediants;
        // Any FlavorID other than 2 or 3 falls back to the first set.
        if (GameDataPizza.FlavorID == 1)
        {
            Ingrediants = Ingrediants1;
        }
        else if (GameDataPizza.FlavorID == 2)
        {
            Ingrediants = Ingrediants2;
        }
        else if (GameDataPizza.FlavorID == 3)
        {
            Ingrediants = Ingrediants3;
        }
        else
        {
            Ingrediants = Ingrediants1;
        }

        //里面有多个组件，需要处理
        if (GameDataPizza.PizzaStep >= Ingrediants.Length )
        {
            //分数计算一下

            StartCoroutine(CalculateScore());
        }
        else
        {
            // This removes the previous step's instance, and anything else tagged "Ingrediant",
            // before the next one appears.
            GameObject[] goDestorys = GameObject.FindGameObjectsWithTag("Ingrediant");

            foreach (var go in goDestorys)
            {
                Destroy(go);
            }
            GameObject goCreate = Instantiate(Ingrediants[GameDataPizza.PizzaStep]);
            // Stripping Unity's "(Clone)" suffix keeps the instance name equal to the prefab name
            // for lookups by name.
            goCreate.name = goCreate.name.Replace("(Clone)", string.Empty);

            // EnableCircle reads CircleTips at step - 1 and step, so CircleTips needs at least
            // step + 1 entries here.
            if (GameDataPizza.PizzaStep >= 3)
            {
                AddPizzaManager_EnableCircle();
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_Stars_UpdateIngediant", GameDataPizza.PizzaStep);
            }
        }

    }

    /// <summary>
    /// Hides every sprite under the previous step's tip and shows those under the current step's
    /// tip. A null entry at either index is skipped.
    /// </summary>
    private void AddPizzaManager_EnableCircle()
    {
        //找到上一个物品，关闭其tip
        if (CircleTips[GameDataPizza.PizzaStep - 1] != null)
        {
            var srTips = CircleTips[GameDataPizza.PizzaStep-1].GetComponentsInChildren<SpriteRenderer>();
            foreach (var sr in srTips)
            {
                sr.enabled = false;
            }
        }

        if (CircleTips[GameDataPizza.PizzaStep] != null)
        {
            var srTips = CircleTips[GameDataPizza.PizzaStep].GetComponentsInChildren<SpriteRenderer>();
            foreach (var sr in srTips)
            {
                sr.enabled = true;
            }
        }
    }

    private void AddPizzaManager_Score()
    { 

    }

    /// <summary>
    /// Shows the heart canvas and updates it, then after 3.5 s raises PizzaHeartStep and updates
    /// again. After another 3.5 s it loads "KitchenStovePizza", so the whole sequence takes about 7
    /// s.
    /// </summary>
    IEnumerator CalculateScore()
    {
        //分数计算一下
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_ShowCanvas");
        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");

        //开始飞
        Instantiate(SuccessParticle);

        SoundManager.instance.PlaySingle2(ClipSuccess);

        yield return new WaitForSeconds(3.5f);

        GameDataPizza.PizzaHeartStep++;

        NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");

        yield return new WaitForSeconds(3.5f);

        //3.5s后转换场景
        SceneManager.LoadScene("KitchenStovePizza");
    }
}
