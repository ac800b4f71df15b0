/*
 * Launches random ingredient prefabs for the current flavor from this object toward a target found
 * by name, one every 2 seconds. Each launch gets a random impulse, a random torque and a sound.
 * "BBQIngrediantEmitter_StopEmitter" sets pause, which ends the loop at its next check. The
 * coroutine then destroys all objects tagged "Shop".
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 原料发射器
/// </summary>
public class BBQIngrediantEmitter : MonoBehaviour
{

    public GameObject[] Flavor1Ingrediants;
    public GameObject[] Flavor2Ingrediants;

    //通过名称找到每个物品的运动方向
    public string TargetPosName;
    private GameObject TargetPos;


    //力的大小
    public float ForceMin = 1f;
    public float ForceMax = 1f;
    //旋转力的大小
    public float RotateForceMin = 1f;
    public float RotateForceMax = 1f;

    public AudioClip ClipEmitter;

    private bool pause;
    private Vector3 ForceDirection;
    // Use this for initialization
    void Start()
    {
        TargetPos = GameObject.Find(TargetPosName);

        // The direction is not normalized, so the impulse grows with distance. A target 4 units
        // away with force 2 gives an impulse of magnitude 8.
        ForceDirection = TargetPos.transform.position - gameObject.transform.position;
        StartCoroutine(StartEmitter());
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "BBQIngrediantEmitter_StopEmitter");
    }
    private void BBQIngrediantEmitter_StopEmitter()
    {
        pause = true;
    }

    IEnumerator StartEmitter()
    {



        // Any FlavorID other than 2 uses the flavor 1 set.
        GameObject[] Ingrediants;
        if (GameDataPizza.FlavorID == 1)
        {
            Ingrediants = Flavor1Ingrediants;
        }
        else if (GameDataPizza.FlavorID == 2)
        {
            Ingrediants = Flavor2Ingrediants;
        }
        else
        {
            Ingrediants = Flavor1Ingrediants;
        }


        // pause is checked only before each 2-second wait, so a stop that arrives during the wait
        // still lets one more item launch.
        while (!pause)
        {
            //发出第一个物品的间隙
            yield return new WaitForSeconds(2.0f);
            // The integer Random.Range excludes its upper bound, so every index is possible. Each
            // prefab needs a Rigidbody2D for the lines below.
            GameObject go = Instantiate(Ingrediants[UnityEngine.Random.Range(0, Ingrediants.Length)], gameObject.transform.position, Quaternion.identity);
						go.name = go.name.Replace("(Clone)", string.Empty);
						go.GetComponent<Rigidbody2D>().AddForce(ForceDirection * UnityEngine.Random.Range(ForceMin, ForceMax), ForceMode2D.Impulse);
						go.GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(RotateForceMin, RotateForceMax));
						SoundManager.instance.PlaySingle(ClipEmitter);
        }

        //删除多余的physics
        GameObject[] shopObjects = GameObject.FindGameObjectsWithTag("Shop");
        foreach (var go in shopObjects)
        {
            Destroy(go);
        }
    }
}
