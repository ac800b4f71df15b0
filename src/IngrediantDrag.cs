/*
 * Drags ingredient sprites onto target points of a pizza and scores the drop. On each press, every
 * instance raycasts at the cursor and records the name of any hit collider whose tag contains
 * "Ingrediant". Only the instance with that name goes on. While held, it follows the cursor,
 * measures its nearest distance to the target points and posts a star rating whenever that rating
 * changes. After release, it either snaps onto the pizza base, reporting scores to GameDataPizza
 * and disabling itself, or returns to the position stored by the "IngrediantDrag_InitPos"
 * notification.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用来管理食材拖动
/// </summary>
public class IngrediantDrag : MonoBehaviour {


    /// <summary>
    /// Snap radius in world units. GetStars splits it into five bands of 20% each.
    /// </summary>
    public float MinDistance = 0.5f;

    /// <summary>
    /// 目标点父类
    /// </summary>
    public string TargetPointNameParent;

    /// <summary>
    /// 是否是目标披萨上的食物
    /// </summary>
    public bool IsTargetFood;


    


    public string PizzaBaseName = "PizzaBase";


    void Awake()
    {
        // originalPos stays at Vector3.zero until this notification arrives, so it must be posted
        // before the first failed drop or the piece is sent to the world origin.
        NotificationCenter.DefaultCenter().AddObserver(this, "IngrediantDrag_InitPos");
    }

	// Use this for initialization
	void Start () {
        pizzaBase = GameObject.Find(PizzaBaseName);
        // GetComponentsInChildren includes the parent's own Transform as entry 0. That is why both
        // distance loops start at index 1 and the distances array is one shorter.
        Transform[] transforms = GameObject.Find(TargetPointNameParent).GetComponentsInChildren<Transform>();
        targetPoints = new GameObject[transforms.Length];
        for (int i = 0; i < transforms.Length; i++)
        {
            // Each point is looked up again by name, so target names should be unique in the
            // scene.
            targetPoints[i] = GameObject.Find(transforms[i].name);
        }
	}

    void IngrediantDrag_InitPos()
    {
        originalPos = this.gameObject.transform.position;
    }
	
	// Update is called once per frame
    Vector3 lastMousePosition = Vector3.zero;

	void Update () {
        
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.collider.tag.Contains("Ingrediant"))
                {
                    isMouseDown = true;
                    whowasclicked = hit.collider.name;
                }
            }
        }


        // Every instance takes whowasclicked from the same raycast, so all but the matching one
        // leave here for the rest of the frame.
        if (whowasclicked != this.gameObject.name)
        {
            return;
        }

        if ((Input.GetMouseButtonUp(0))&&isMouseDown)
        {
            isMouseDown = false;
            // Zero marks that the next drag has no previous cursor position yet.
            lastMousePosition = Vector3.zero;
        }


        if (isMouseDown)
        {
         
            isReleaseExecuted = false;
      
            // On the first held frame lastMousePosition is zero, so the piece only records the
            // cursor. From the next frame on, it moves by the world-space cursor delta, which
            // keeps the grab offset.
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 theDifferenceOfPos = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;     //上次移动的最后位置，距离现在的鼠标位置有多远
                Vector3 newPos = GameObject.Find(whowasclicked).transform.position + theDifferenceOfPos;
                GameObject.Find(whowasclicked).transform.position = new Vector3(newPos.x, newPos.y, newPos.z);
            }

            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            float[] distances = new float[targetPoints.Length - 1];
            float SmallestDistance = 0;
            int stars = 0;



            for (int i = 1; i < targetPoints.Length; i++)
            {
                distances[i - 1] = Vector2.Distance(this.transform.position, targetPoints[i].transform.position);
            }

            SmallestDistance = GetShortestDistance(distances);
            stars = GetStars(SmallestDistance);



            // Both branches post the same message, so in effect a notice goes out whenever the
            // rating differs from the previous frame. Since lastStar starts at 0, a first frame
            // with zero stars posts nothing.
            if (stars != lastStar && stars <= 0)
            {
                //通知UI显示星星
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_Stars_UpdateStar", stars);
            }
            else if (stars != lastStar && stars > 0)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_Stars_UpdateStar", stars);
            }

            lastStar = stars;
        }
        else
        {
            if (isReleaseExecuted)
            {
                return;
            }

            float[] distances = new float[targetPoints.Length - 1];
            float SmallestDistance = 0;
            int stars = 0;
            for (int i = 1; i < targetPoints.Length; i++)
            {
                distances[i - 1] = Vector2.Distance(this.transform.position, targetPoints[i].transform.position);
            }
            SmallestDistance = GetShortestDistance(distances);
            // Example with MinDistance 0.5: a nearest distance of 0.3 snaps and scores, while 0.6
            // sends the piece back.
            if (SmallestDistance <= MinDistance)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "UI_Stars_UpdateCount",IsTargetFood);

                GameDataPizza.CaculatePizzaStep1Score(SmallestDistance);
                GameDataPizza.CaculatePizzaStep2Score(IsTargetFood);

                // Disabling this component stops Update. Re-parenting makes the piece move with
                // the pizza base, and clearing the tag keeps the press check from picking it
                // again.
                this.gameObject.GetComponent<IngrediantDrag>().enabled = false;
                this.gameObject.transform.parent = pizzaBase.transform;
                this.gameObject.tag = "Untagged";
            }
            else
            {
                this.gameObject.transform.position = this.originalPos;
              
            }
        }
	}


    int GetStars(float distance)
    {
        int stars =0;

        // Bands are half-open. With MinDistance 0.5, a distance of 0.45 gives 1 star, 0.25 gives 3
        // and 0.05 gives 5, while exactly 0 or anything above 0.5 gives 0.
        if ((distance <= MinDistance) && (distance > MinDistance * 0.8f))
        {
            stars = 1;
        }
        else if ((distance <= MinDistance * 0.8f) && (distance > MinDistance * 0.6f))
        {
            stars = 2;
        }
        else if ((distance <= MinDistance * 0.6f) && (distance > MinDistance * 0.4f))
        {
            stars = 3;
        }
        else if ((distance <= MinDistance * 0.4f) && (distance > MinDistance * 0.2f))
        {
            stars = 4;
        }
        else if ((distance <= MinDistance * 0.2f) && (distance > 0f))
        {
            stars = 5;
        }
        else
        {
            stars =0;
        }

        return stars;
      }

    /// <summary>
    /// Returns the smallest value. The array must not be empty, or distances[0] throws; that happens
    /// when the target parent has no children.
    /// </summary>
    float GetShortestDistance(float[] distances)
    {
        float shortestValue = distances[0];  
        for(int i=1;i<distances.Length;i++)
        {
            if (distances[i] < shortestValue)
            {
                shortestValue = distances[i];
            }     
        }
        return shortestValue;
    }

    private GameObject pizzaBase;
    private int lastStar;
    private GameObject[] targetPoints;
    private Vector3 originalPos;
    private bool isMouseDown;

    /// <summary>
    /// Set to the same value by every instance on each press, then compared with this object's name
    /// to pick the one that drags.
    /// </summary>
    private string whowasclicked;


    bool isReleaseExecuted;
}
