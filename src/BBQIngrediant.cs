/*
 * A spawned ingredient destroys itself 3.5 s after Start unless "BBQIngrediant_DisableCanDestroy"
 * has arrived first; that notification reaches every instance. When it collides with anything
 * whose tag contains "Ingrediant", it retags itself "Ingrediant" and posts "StabHead_Enter" with
 * itself as data.
 */
using System.Collections;
using UnityEngine;


public class BBQIngrediant : MonoBehaviour
{
    public int OrderNumber;

	bool canDestory = true;

    void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "BBQIngrediant_DisableCanDestroy");
    }

    void BBQIngrediant_DisableCanDestroy()
    {
        canDestory = false;
    }

    void Start()
    {
        StartCoroutine(StartDestroy());
    }

    IEnumerator StartDestroy()
    {
        yield return new WaitForSeconds(3.5f);

        if(canDestory)
        {
            Destroy(gameObject);
        }
       
        
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag.Contains("Ingrediant"))
        {
            Debug.Log("OnTriggerEnter2D");
            // After retagging, later pieces that hit this one also pass the tag check, so contacts
            // can chain.
            gameObject.tag = "Ingrediant";
            NotificationCenter.DefaultCenter().PostNotification(this, "StabHead_Enter", gameObject);
        }
    }
}
