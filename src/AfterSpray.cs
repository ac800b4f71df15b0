/*
 * On the "AfterSpray_Freaze" notification, waits 2 seconds and then makes this object's
 * PolygonCollider2D a trigger, so it no longer physically blocks later collisions.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 喷洒完烤肉串喷雾之后，标签冻结
/// </summary>
public class AfterSpray : MonoBehaviour
{

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "AfterSpray_Freaze");
    }
	// Update is called once per frame
	void Update () {
	
	}


    private void AfterSpray_Freaze()
    {
        //延迟后设为触发器
        StartCoroutine(Start_AfterSpray_Freaze());
    }

    IEnumerator Start_AfterSpray_Freaze()
    {
        yield return new WaitForSeconds(2.0f);
        //为了不影响后续碰撞
        gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
    }
}
