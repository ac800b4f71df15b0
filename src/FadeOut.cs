/*
 * Fades the sprite's alpha from 1 toward 0 over FadeOutTime seconds and then destroys the object.
 * Each frame also sets the color's RGB to white.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {

    public float FadeOutTime;

    void Start()
    {
        StartCoroutine(StartFadeOut());
    }


    IEnumerator StartFadeOut()
    {
        float dur = 0f;

        while (dur <= FadeOutTime)
        {
            dur += Time.deltaTime;
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, (1f - (dur / FadeOutTime)));
            yield return null;
        }

        Destroy(this.gameObject);
    }



    void Update()
    {

    }
}
