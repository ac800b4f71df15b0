/*
 * Lets the player drag an ingredient once FoodDrag_EnableDrag arrives, then judges where it was
 * let go. Start reads the drop box's corners and a middle x from three named scene objects. After
 * release the item snaps back to its start if it is outside that box, or if its parent's name is
 * not the current hot pot's KeyWord; in that case it also posts the wrong-choice notification.
 * Otherwise it posts the drop notification with "left" or "right" and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodDrag : MonoBehaviour
{
    /// <summary>
    /// If left at zero, this is filled from the current position when dragging is enabled.
    /// </summary>
    public Vector3 originalPos;
    public Vector3 destPos;
    /// <summary>
    /// Zero marks that no cursor position has been stored yet for the current drag.
    /// </summary>
    private Vector3 lastMousePosition = Vector3.zero;

    private Vector3 originalPosition = Vector3.zero;

    public string EdgeleftbottomName = "EdgeLeftBottom";
    public string EdgerighttopName = "EdgeRightTop";
    public string EdgemiddleName = "PosMiddle";
    public string TouchMethod = "HotPotManager_DragToPot";
    public string WrongMethod = "charactorEat_Angry";

    GameObject edgeLeftBottom;
    GameObject edgeRightTop;
    GameObject posMiddle;

    float minX;
    float maxX;
    float minY;
    float maxY;

    float middleX;

    bool isMouseDown;
    string whowasclicked;

    bool canDrag;

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "FoodDrag_EnableDrag");
    }

    void Start()
    {
        edgeLeftBottom = GameObject.Find(EdgeleftbottomName);
        edgeRightTop = GameObject.Find(EdgerighttopName);
        posMiddle = GameObject.Find(EdgemiddleName);

        minX = edgeLeftBottom.transform.position.x;
        maxX = edgeRightTop.transform.position.x;
        maxY = edgeRightTop.transform.position.y;
        minY = edgeLeftBottom.transform.position.y;

        middleX = posMiddle.transform.position.x;
    }

    void FoodDrag_EnableDrag()
    {
        // Vector3.zero serves as the unset marker, so a position set once is kept across repeated
        // enable posts.
        if (originalPos == Vector3.zero)
        {
            originalPos = this.gameObject.transform.position;
        }
		originalPosition = originalPos;
        this.canDrag = true;
    }

    void Update()
    {
        if (!canDrag)
        {
            return;
        }

        // Every FoodDrag instance raycasts the same click; only the one whose name matches the hit
        // collider passes the name check below.
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            // Only colliders whose tag contains Ingrediant start a drag.
            if (hit.collider != null && hit.collider.tag.Contains("Ingrediant"))
            {
                isMouseDown = true;
                whowasclicked = hit.collider.name;
            }
        }
        if (whowasclicked != this.gameObject.name)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            isMouseDown = false;
            lastMousePosition = Vector3.zero;
        }

        //移动中
        if (isMouseDown)
        {
            // The first drag frame only records the cursor; later frames move the item by the
            // world-space change of the cursor, so a move from x 1.0 to 1.3 shifts it by 0.3.
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 delta = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;
                GameObject.Find(whowasclicked).transform.position = GameObject.Find(whowasclicked).transform.position + delta;
            }
            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        //松开了
        else
        {
            //超出范围

            if (this.gameObject.transform.position.x > maxX || this.gameObject.transform.position.x < minX)
            {
                // Outside the box on x, or on y below, the item returns to the position saved when
                // dragging was enabled; this check runs every frame the button is up while this
                // item was the last one clicked.
                this.transform.position = originalPosition;
            }
            else if (this.gameObject.transform.position.y > maxY || this.gameObject.transform.position.y < minY)
            {
                this.transform.position = originalPosition;
            }
            else
            {
                // An item dropped inside the box must be a child of an object named like the
                // current hot pot's KeyWord.
                if (this.gameObject.transform.parent.name != GameData2.CurrentHotPot.KeyWord)
                {
                    if (!string.IsNullOrEmpty(WrongMethod))
                    {
                        NotificationCenter.DefaultCenter().PostNotification(this, WrongMethod);
                    }
                    this.transform.position = originalPosition;
                    return;
                }
                //在范围内

                string side = "left";

                // A position exactly at middleX counts as left.
                if (this.gameObject.transform.position.x > middleX)
                {
                    side = "right";
                } else if (this.gameObject.transform.position.x <= middleX)
                {
                    side = "left";
                }

                if (!string.IsNullOrEmpty(TouchMethod))
                {
                    // Under the default name this reaches HotPotManager_DragToPot, which reads the
                    // side from the notification data.
                    NotificationCenter.DefaultCenter().PostNotification(this, TouchMethod, side);
                    // The item is destroyed only when a drop notification was posted.
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
