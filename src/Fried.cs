/*
 * Measures how long frying runs and writes the result to GameData.SpringRollFriedLevel when
 * StopFried is called. The coroutine waits DelaySeconds and then checks the stop flag every 0.7 s,
 * setting levels 0 to 7 at those checks, and sets level 8 if it is never stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 翻炒
/// </summary>
public class Fried : MonoBehaviour
{
    //延迟多少秒开始变化
    public float DelaySeconds = 2f;

    //是否停止
    bool stopFried = false;

    void Start()
    {
        // The timer starts as soon as the component starts; nothing restarts it.
        StartCoroutine(StartFried());
    }

    public void StopFried()
    {
        // The flag is read only at the next 0.7 s check, so the stored level matches that check's
        // time rather than the moment StopFried was called.
        stopFried = true;
    }

    void Update()
    {

    }

    IEnumerator StartFried()
    {
        // Worked timing with DelaySeconds = 2: level 0 at 2.7 s, level 1 at 3.4 s, and so on up to
        // level 7 at 7.6 s.
        yield return new WaitForSeconds(DelaySeconds);

        yield return new WaitForSeconds(0.7f);

        //显示有点点黄(01)
        if (stopFried == true)
        {
            // Stopping at any time before the first check still gives level 0.
            GameData.SpringRollFriedLevel = 0;

            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        //显示1/8(02)
        if (stopFried == true)
        {
            GameData.SpringRollFriedLevel = 1;

            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        //显示2/8(03)
        if (stopFried == true)
        {
            GameData.SpringRollFriedLevel = 2;

            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        //显示3/8(04)
        if (stopFried == true)
        {
            GameData.SpringRollFriedLevel = 3;

            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        //显示4/8(05)
        if (stopFried == true)
        {
            GameData.SpringRollFriedLevel = 4;

            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        //显示5/8(06)
        if (stopFried == true)
        {
            GameData.SpringRollFriedLevel = 5;

            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        //显示6/8(07)
        if (stopFried == true)
        {
            GameData.SpringRollFriedLevel = 6;

            yield break;
        }

        yield return new WaitForSeconds(0.7f);

        //显示7/8(08)
        if (stopFried == true)
        {
            GameData.SpringRollFriedLevel = 7;

            yield break;
        }

        //显示8/8(09)
        GameData.SpringRollFriedLevel = 8;

        // Level 8 is written right after the last check finds no stop, 7.6 s after start with the
        // default delay.
        yield return null;
    }
}
