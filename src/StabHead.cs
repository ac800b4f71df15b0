/*
 * Skewer head that spears ingredients. Any mouse press plays its "Enter" animation and counts an
 * attempt. The "StabHead_Enter" notification carries a hit ingredient, which is frozen and
 * parented here at the next GoPoses slot. Its order is recorded through SetSpriteNumber and
 * announced to TipsBG. When every slot is filled, the emitter is stopped and an end coroutine
 * plays a particle, asks for the next skewer and destroys this one.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 戳签者用来形容刺签子的动作
/// </summary>
public class StabHead : MonoBehaviour {

    private int count;

    public int Step;

    public GameObject EndParticle;

	public GameObject[] GoPoses;

	// Use this for initialization
	void Start () {
	}

    private void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "StabHead_Enter");
    }

    void Update()
    {
            // The press is not tested against any collider, so a click anywhere on screen starts a
            // stab.
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log("按下GetMouseButtonDown");
                gameObject.GetComponent<Animator>().SetTrigger("Enter");
                GameDataPizza.StabTrailTimes++;
            }
    }

    private float zRotation;

    void StabHead_Enter(Notification noti)
    {
        Debug.Log("StabHead_Enters");
        SoundManager.instance.PlaySingle(ClipStab);
        // Data must be the ingredient GameObject, and it needs BBQIngrediant, Rigidbody2D and
        // PolygonCollider2D components.
        GameObject go = (GameObject)noti.data;
        go.transform.parent = this.gameObject.transform;
        go.GetComponent<BBQIngrediant>().enabled = false;
        go.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        go.GetComponent<Rigidbody2D>().freezeRotation=true;
        // Kinematic with zero velocity, so gravity and collisions no longer move it off the
        // skewer.
        go.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        go.transform.localPosition=GoPoses[count].transform.localPosition;
        NotificationCenter.DefaultCenter().PostNotification(this, "BBQIngrediant_DisableCanDestroy");
        go.GetComponent<PolygonCollider2D>().enabled=false;
        int num=go.GetComponent<BBQIngrediant>().OrderNumber;
        // Must run before count++ because SetSpriteNumber uses count as the slot index.
        SetSpriteNumber(num);
        NotificationCenter.DefaultCenter().PostNotification(this, "TipsBG_GotIt",num);
        count++;
        GameDataPizza.StabTimes ++;
			// count also indexes GoPoses, so the head finishes after GoPoses.Length ingredients.
			if (count >= GoPoses.Length)
			{
            this.gameObject.transform.position = new Vector3(0, 0, -1);
            NotificationCenter.DefaultCenter().PostNotification(this, "BBQIngrediantEmitter_StopEmitter");
            StartCoroutine(Start_StabHead_End());
			}
    }

    public AudioClip ClipStab;

    /// <summary>
    /// 顺序存储
    /// </summary>
    public void SetSpriteNumber(int spriteNumber)
    {
        Debug.Log("口味顺序"+spriteNumber);
        // Only slots 0 to 3 of Step 1 or 2 are stored; any other Step or higher count writes
        // nothing.
        if (Step == 1)
        {
            if (count == 0)
            {
                GameDataPizza.BBQ1Ingrediant1 = spriteNumber;
            }
            else if (count == 1)
            {
                GameDataPizza.BBQ1Ingrediant2 = spriteNumber;
            }
            else if (count == 2)
            {
                GameDataPizza.BBQ1Ingrediant3 = spriteNumber;
            }
            else if (count == 3)
            {
                GameDataPizza.BBQ1Ingrediant4 = spriteNumber;
            }
        }
        else if (Step == 2)
        {
            if (count == 0)
            {
                GameDataPizza.BBQ2Ingrediant1 = spriteNumber;
            }
            else if (count == 1)
            {
                GameDataPizza.BBQ2Ingrediant2 = spriteNumber;
            }
            else if (count == 2)
            {
                GameDataPizza.BBQ2Ingrediant3 = spriteNumber;
            }
            else if (count == 3)
            {
                GameDataPizza.BBQ2Ingrediant4 = spriteNumber;
            }
        }
    }


    IEnumerator Start_StabHead_End()
    {
           // Disabling the collider and animator stops further stab animations during the 2 s
           // before the head is destroyed.
           this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            this.gameObject.GetComponent<Animator>().enabled = false;
            this.gameObject.transform.position = new Vector3(0, 0, this.gameObject.transform.position.z);
            Instantiate(EndParticle);

            yield return new WaitForSeconds(2);
            NotificationCenter.DefaultCenter().PostNotification(this, "BBQStabManager_CreateNext");
            Destroy(this.gameObject);
    }

}
