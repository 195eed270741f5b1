/*
 * Fades the attached Image in to full opacity and back out to transparent when runEffect starts
 * the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class flashEffect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        this.GetComponent<Image>().color = new Color(255, 255, 255, 0);
    }

    public void runEffect()
    {
        StartCoroutine(runAnimation());
    }

    IEnumerator runAnimation()
    {
        int i = 0;
        // The rise steps i by 5 and the fall steps it by 1 from 10. Alpha therefore runs 0, 0.5,
        // 1.0, 0.9 … 0 over 13 waits of about 0.02 s.
        for (; i < 10;)
        {
            yield return new WaitForSeconds(0.02f);
            this.GetComponent<Image>().color = new Color(255, 255, 255, 0.1f * i);
            i += 5;
        }
        for (; i > -1;)
        {
            yield return new WaitForSeconds(0.02f);
            this.GetComponent<Image>().color = new Color(255, 255, 255, 0.1f * i);
            i--;
        }
    }
}
