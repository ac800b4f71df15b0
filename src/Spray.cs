/*
 * Lets the player drag a spray object onto the pizza and release it there. A tagged press on this
 * object starts a drag that moves it by the cursor's world-space motion and shows the centre-point
 * sprite while it is within TipsDistance. When not pressed, it snaps back to originalPos if it is
 * farther than TipsDistance. Otherwise its child bodies are moved under the pizza base and flung,
 * two notifications are posted and the parent object is destroyed.
 */
using AssemblyCSharp;
using UnityEngine;

public class Spray : MonoBehaviour
{
    public string IngrediantCenterPointName = "IngrediantCenterPoint";
    public float TipsDistance = 0.5f;
    public float ExplosionForce = 10;
    public float ExplosionDistance = 10;
    public string PizzaBaseName = "PizzaBase";
    Vector3 lastMousePosition = Vector3.zero;//得取上次滑鼠的位置
    public string AfterSprayMethodName = "AddPizzaManager_CreateNext";

    GameObject ingrediantCenterPoint;
    GameObject pizzaBase;
    Vector3 originalPos;//物件原始位置
    bool isMouseDown = false;
    string whowasclicked;//取得是誰被點

    // Use this for initialization
    void Start()
    {
        ingrediantCenterPoint = GameObject.Find(IngrediantCenterPointName);
        pizzaBase = GameObject.Find(PizzaBaseName);
    }


    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "IngrediantDrag_InitPos");
    }

    /// <summary>
    /// originalPos, the snap-back point, is taken only when "IngrediantDrag_InitPos" is posted, and
    /// until then it is Vector3.zero.
    /// </summary>
    void IngrediantDrag_InitPos()
    {
        originalPos = this.gameObject.transform.position;

    }

    // Update is called once per frame
    void Update()
    {
        #region 位置計算系統
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hitInfo.collider != null)
            {
                if (hitInfo.collider.tag.Contains("Ingrediant"))
                {
                    isMouseDown = true;
                    whowasclicked = hitInfo.collider.name;
                }
            }
        }
        // Before any tagged press on this object, whowasclicked differs from its name, so neither
        // the dragging nor the release handling below runs.
        if (whowasclicked != this.gameObject.name) return;
        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            isMouseDown = false;
            lastMousePosition = Vector3.zero;
        }
        #endregion

        if (isMouseDown)
        {
            // Vector3.zero marks the first frame of a drag. That frame only records the cursor,
            // and later frames add the cursor's movement since the previous frame.
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 mouseMoveAmount = (Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition);

                Vector3 dest = GameObject.Find(whowasclicked).transform.position + mouseMoveAmount;
                GameObject.Find(whowasclicked).transform.position = new Vector3(dest.x, dest.y, dest.z);
            }
            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            float dist = Vector2.Distance(this.gameObject.transform.position, ingrediantCenterPoint.transform.position);
            // Both distances use only x and y. Example: with TipsDistance 0.5, a gap of 0.4 shows
            // the sprite and, once released, sprays.
            if (dist <= TipsDistance)
            {
                ingrediantCenterPoint.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
                ingrediantCenterPoint.GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {

            float dist = Vector2.Distance(this.gameObject.transform.position, ingrediantCenterPoint.transform.position);
            if (dist > TipsDistance)
            {
                this.gameObject.transform.position = originalPos;
            }
            else
            {
                Rigidbody2D[] rigidbodies = this.gameObject.GetComponentsInChildren<Rigidbody2D>();
                foreach (var rigidbody2D in rigidbodies)
                {


                    // GetComponentsInChildren also returns this object's own body, which is
                    // skipped by name.
                    if (rigidbody2D.name == gameObject.name) continue;

                    rigidbody2D.transform.parent = pizzaBase.transform;
                    pizzaBase.gameObject.GetComponent<EdgeCollider2D>().enabled = true;
                    pizzaBase.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                    rigidbody2D.gameObject.GetComponent<PolygonCollider2D>().enabled = true;
                    rigidbody2D.gameObject.GetComponent<PolygonCollider2D>().isTrigger = false;

                    // x is Random.Range(-1, 1) times 25 and y is Random.Range(-1, 1) times 5, so
                    // the impulse lies within ±25 by ±5.
                    Vector2 forceVector = new Vector2(Random.Range(-1f, 1f)*5,Random.Range(-1f, 1f))*5;
                    rigidbody2D.AddForce(forceVector, ForceMode2D.Impulse);
                }
                NotificationCenter.DefaultCenter().PostNotification(this, AfterSprayMethodName);
                NotificationCenter.DefaultCenter().PostNotification(this, "AfterSpray_Freaze");
                Destroy(gameObject.transform.parent.gameObject);
            }
        }
    }
}
