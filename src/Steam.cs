/*
 * Steam timer with the same timing as Fried: a wait of DelaySeconds, then checks every 0.7 s.
 * Unlike Fried, it records no level. The coroutine only waits and exits early once StopSteam has
 * set the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 蒸
/// </summary>
public class Steam : MonoBehaviour
{
    //延迟多少秒开始变化
    public float DelaySeconds = 2f;

    //是否停止
    bool stopSteam = false;

    void Start()
    {
        // Starts the timer when the component starts.
        StartCoroutine(StartSteam());
    }

    public void StopSteam()
    {
        // ButtonSteam calls this on each bun when the steamer button is clicked.
        stopSteam = true;
    }

    void Update()
    {

    }

    IEnumerator StartSteam()
    {
        // With the default delay, the eight checks fall between 2.7 s and 7.6 s after start.
        yield return new WaitForSeconds(DelaySeconds);

        yield return new WaitForSeconds(0.7f);

        if (stopSteam == true)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam == true)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam == true)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam == true)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam == true)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam == true)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam == true)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        if (stopSteam == true)
        {
            yield break;
        }

        // If it is never stopped, the coroutine ends here after its last check.
        yield return null;
    }
}
