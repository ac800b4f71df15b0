/*
 * Lets the player drag this food with the mouse, pick one of three sauces by holding the food near
 * that sauce's bottle, fade the sauce onto the food, and then feed it to a mouth. Each frame,
 * Update raycasts on a left click, records the clicked collider's name, and goes on only in the
 * instance whose object has that name. The phase string moves from "AddSauce" to "ReadyToEat" once
 * the chosen sauce overlay has fully faded in, and the two unchosen bottles are destroyed at the
 * moment of choice. In "ReadyToEat", mouth-open, mouth-normal and eat notifications are posted
 * through NotificationCenter, depending on the distance to the mouth and on whether the button is
 * held.
 */
using UnityEngine;

/// <summary>
/// 出现在白菜上能吃的食物的脚本
/// </summary>
public class BaiCaiEatable : MonoBehaviour
{
    //白菜上面的辣椒
    public GameObject ChilliSauceOnFood;

    //白菜上面的酱油
    public GameObject SoySauceOnFood;

    //白菜上面的麻油
    public GameObject SeasomSauceOnFood;

    //加调味品
    public AudioClip ClipAddDope;

    //酱油
    public string SoySauceName = "SoySaurce";

    //麻油
    public string SeasomeSauceName = "SeasomeSauce";

    //辣椒
    public string ChilliSauceName = "ChilliSauce";

    //吃的时间
    public float TimeRequire = 2f;

    //和嘴的距离
    public float DistanceRequire = 0.5f;

    //嘴名称
    public string MouthName = "mouth";

    /// <summary>
    /// The three bottle references and the mouth are looked up by name in Start, and the bottles
    /// are looked up again in Update while they are still null.
    /// </summary>
    GameObject SoySauce;

    GameObject SeasomeSauce;

    GameObject ChilliSauce;

    GameObject Mouth;

    /// <summary>
    /// Prefab loaded from Resources; a copy is spawned at each discarded bottle's position before
    /// that bottle is destroyed.
    /// </summary>
    GameObject WalledSmallParticles;

    /// <summary>
    /// Vector3.zero marks "no previous drag frame", so the first held frame records a position
    /// without moving the object.
    /// </summary>
    Vector3 lastMousePosition = Vector3.zero;

    Vector3 originalPosition = Vector3.zero;

    bool isMouseDown = false;

    /// <summary>
    /// Every instance does its own raycast and stores the same clicked name; only the instance
    /// whose object name matches acts on it.
    /// </summary>
    string whowasclicked;

    bool canDrag = false;

    //必选的风味
    string chosenFlavor;

    //自动计时
    float chosenFlavorTimeCount = 0;

    //缓存的时间
    float chosenFlavorCacheTime = 0;

    /// <summary>
    /// Either "AddSauce" or "ReadyToEat"; it only ever moves forward.
    /// </summary>
    string phase = "AddSauce";

    /// <summary>
    /// Remembers which mouth notification was last sent, so open and normal are each posted once
    /// per change rather than every frame.
    /// </summary>
    string mouthStatus = "close";

    float distanceToSoySauce;

    float distanceToChilli;

    float distanceToSeasom;

    float distanceToMouth;

    void Start()
    {
        // The cast throws if the "WalledSmallParticles" resource is not a GameObject.
        WalledSmallParticles = (GameObject)Resources.Load("WalledSmallParticles");

        SoySauce = GameObject.Find(SoySauceName);

        SeasomeSauce = GameObject.Find(SeasomeSauceName);

        ChilliSauce = GameObject.Find(ChilliSauceName);

        Mouth = GameObject.Find(MouthName);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A zero-direction 2D raycast only tests the collider under the cursor point.
            RaycastHit2D hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

            // Any tag that contains "Ingrediant" as a substring qualifies.
            if (hit.collider != null && hit.collider.tag.Contains("Ingrediant"))
            {
                isMouseDown = true;

                whowasclicked = hit.collider.name;
            }
        }

        // Before any click whowasclicked is null, so every instance returns here.
        if (whowasclicked != gameObject.name)
        {
            return;
        }

        // Resetting lastMousePosition on release stops the next drag from jumping by the cursor's
        // travel while the button was up.
        if (Input.GetMouseButtonUp(0) && isMouseDown == true)
        {
            isMouseDown = false;

            lastMousePosition = Vector3.zero;
        }

        if (isMouseDown == true)
        {
            // Worked example: if the cursor's world point goes from (1, 1) to (1.2, 1.5) between
            // frames, the object moves by (0.2, 0.5).
            if (lastMousePosition != Vector3.zero)
            {
                Vector3 offset = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastMousePosition;

                // The object is found by name, which equals this object's name at this point.
                GameObject.Find(whowasclicked).transform.position += offset;
            }

            lastMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            //什么都没加的情况
            if (phase == "AddSauce")
            {
                // Sauce selection runs only until a flavor is stored; afterwards the distance
                // fields below are no longer refreshed.
                if (string.IsNullOrEmpty(chosenFlavor))
                {
                    //如果没找到，再找一次
                    if (SoySauce == null)
                    {
                        SoySauce = GameObject.Find(SoySauceName);
                    }

                    if (SeasomeSauce == null)
                    {
                        SeasomeSauce = GameObject.Find(SeasomeSauceName);
                    }

                    if (ChilliSauce == null)
                    {
                        ChilliSauce = GameObject.Find(ChilliSauceName);
                    }

                    // Distances use only x and y, so a difference in z never affects the choice.
                    distanceToSoySauce = Vector2.Distance(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), new Vector2(SoySauce.transform.position.x, SoySauce.transform.position.y));

                    distanceToChilli = Vector2.Distance(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), new Vector2(ChilliSauce.transform.position.x, ChilliSauce.transform.position.y));

                    distanceToSeasom = Vector2.Distance(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), new Vector2(SeasomeSauce.transform.position.x, SeasomeSauce.transform.position.y));

                    Debug.Log(SeasomeSauce.name);

                    Debug.Log(gameObject.name);

                    // Time spent near any bottle builds up at five times real time, and leaving
                    // all bottles resets it to zero.
                    if (distanceToSoySauce <= DistanceRequire || distanceToChilli <= DistanceRequire || distanceToSeasom <= DistanceRequire)
                    {
                        chosenFlavorCacheTime += Time.deltaTime * 5f;
                    }
                    else
                    {
                        chosenFlavorCacheTime = 0;
                    }

                    // With TimeRequire = 2, the threshold is 1, reached after about 0.2 s held
                    // near a bottle.
                    if (chosenFlavorCacheTime >= TimeRequire * 0.5f)
                    {
                        // If the food is near several bottles at once, soy sauce wins over chilli,
                        // and chilli wins over sesame.
                        if (distanceToSoySauce <= DistanceRequire)
                        {
                            //音效
                            SoundManager.instance.PlaySingle(ClipAddDope);

                            // These flavor strings equal the default bottle names, so the later
                            // GameObject.Find(chosenFlavor) finds the chosen bottle.
                            chosenFlavor = "SoySaurce";

                            GameObject.Instantiate(WalledSmallParticles, SeasomeSauce.transform.position, Quaternion.identity);

                            GameObject.Instantiate(WalledSmallParticles, ChilliSauce.transform.position, Quaternion.identity);

                            GameObject.Destroy(SeasomeSauce);

                            GameObject.Destroy(ChilliSauce);
                        }
                        else if (distanceToChilli <= DistanceRequire)
                        {
                            //音效
                            SoundManager.instance.PlaySingle(ClipAddDope);

                            chosenFlavor = "ChilliSauce";

                            GameObject.Instantiate(WalledSmallParticles, SeasomeSauce.transform.position, Quaternion.identity);

                            GameObject.Instantiate(WalledSmallParticles, SoySauce.transform.position, Quaternion.identity);

                            GameObject.Destroy(SeasomeSauce);

                            GameObject.Destroy(SoySauce);
                        }
                        else if (distanceToSeasom <= DistanceRequire)
                        {
                            //音效
                            SoundManager.instance.PlaySingle(ClipAddDope);

                            chosenFlavor = "SeasomeSauce";

                            GameObject.Instantiate(WalledSmallParticles, SoySauce.transform.position, Quaternion.identity);

                            GameObject.Instantiate(WalledSmallParticles, ChilliSauce.transform.position, Quaternion.identity);

                            GameObject.Destroy(SoySauce);

                            GameObject.Destroy(ChilliSauce);
                        }
                    }
                }

                // The fade counter grows at ten times real time, and alpha is counter /
                // TimeRequire; with TimeRequire = 2 the overlay is opaque after about 0.2 s of
                // dragging. The distance tested here is the value stored on the frame the flavor
                // was picked.
                if (chosenFlavor == "SoySaurce" && distanceToSoySauce <= DistanceRequire && chosenFlavorTimeCount < TimeRequire)
                {
                    chosenFlavorTimeCount += Time.deltaTime * 10f;

                    SoySauceOnFood.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (chosenFlavorTimeCount / TimeRequire));
                }
                else if (chosenFlavor == "SoySaurce" && distanceToSoySauce <= DistanceRequire && chosenFlavorTimeCount >= TimeRequire)
                {
                    // The phase switches on the first frame that finds the counter already at or
                    // past TimeRequire.
                    phase = "ReadyToEat";
                }

                if (chosenFlavor == "SeasomeSauce" && distanceToSeasom <= DistanceRequire && chosenFlavorTimeCount < TimeRequire)
                {
                    chosenFlavorTimeCount += Time.deltaTime * 10f;

                    SeasomSauceOnFood.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (chosenFlavorTimeCount / TimeRequire));
                }
                else if (chosenFlavor == "SeasomeSauce" && distanceToSeasom <= DistanceRequire && chosenFlavorTimeCount >= TimeRequire)
                {
                    phase = "ReadyToEat";
                }

                if (chosenFlavor == "ChilliSauce" && distanceToChilli <= DistanceRequire && chosenFlavorTimeCount < TimeRequire)
                {
                    chosenFlavorTimeCount += Time.deltaTime * 10f;

                    ChilliSauceOnFood.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (chosenFlavorTimeCount / TimeRequire));
                }
                else if (chosenFlavor == "ChilliSauce" && distanceToChilli <= DistanceRequire && chosenFlavorTimeCount >= TimeRequire)
                {
                    phase = "ReadyToEat";
                }
            }
            //加完了调味料，吃的状态区域
            else if (phase == "ReadyToEat")
            {
                // The mouth range is twice DistanceRequire, which is 1.0 at the default of 0.5.
                distanceToMouth = Vector2.Distance(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), new Vector2(Mouth.transform.position.x, Mouth.transform.position.y));

                if (distanceToMouth <= DistanceRequire * 2)
                {
                    if (mouthStatus.ToLower() == "close")
                    {
                        NotificationCenter.DefaultCenter().PostNotification(this, "charactorEat_OpenMouth");

                        mouthStatus = "open";
                    }
                }
                else
                {
                    //下次吃的时候再次播放张开嘴的动画
                    if (mouthStatus.ToLower() == "open")
                    {
                        // Moving the food away resets to "close", so coming back posts the open
                        // notification again.
                        NotificationCenter.DefaultCenter().PostNotification(this, "charactorEat_Normal");

                        mouthStatus = "close";
                    }
                }
            }
        }
        else
        {
            //加完了调味料，吃的状态区域
            if (phase == "ReadyToEat")
            {
                // While the button is up and the food rests within range of the mouth, the eat
                // notification is posted with this object's name on every frame.
                distanceToMouth = Vector2.Distance(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), new Vector2(Mouth.transform.position.x, Mouth.transform.position.y));

                if (distanceToMouth <= DistanceRequire * 2)
                {
                    NotificationCenter.DefaultCenter().PostNotification(this, "charactorEat_Eat2", gameObject.name);

                    //吃掉动画
                    GameObject pt = GameObject.Find(chosenFlavor);

                    // The chosen bottle may already be gone from an earlier frame, so Find can
                    // return null.
                    if (pt != null)
                    {
                        GameObject.Destroy(pt);
                    }
                }
            }
        }
    }
}
