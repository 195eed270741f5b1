/*
 * Registers itself with UImanager and flashes its Image when activeRedSharkCaution is called.
 * Requests are ignored until the calibration screen is gone and while a flash is running. A larger
 * dist gives a fainter flash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class redSharkCaution : MonoBehaviour
{
    [HideInInspector]
    public bool isFlashing;
    bool isInGame = false;

    void Awake()
    {
        UImanager.setRedSharkCautionScreen(this.gameObject);
        gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Gameplay counts as started once UImanager returns null for the calibration screen.
        if (!isInGame && UImanager.getcalibrationScreen() == null)
        {
            isInGame = true;
        }
    }

    public void activeRedSharkCaution(float dist)
    {
        if(!isFlashing && isInGame)
        {
            this.isFlashing = true;
            // A missing HelpManager only logs, and the flash still runs.
            try
            {
                GameObject.Find("HelpManager").transform.GetComponent<helpManager>().displaySharkHelp();
            }
            catch
            {
                Debug.Log("No HelpManager in this scene");
            }

            StartCoroutine(flashScreen(dist));
        }
        
    }

    IEnumerator flashScreen(float dist)
    {
        for (float i = 0f; i < 100f;)
        {
            // Alpha is i/(100+10*dist). With dist 5, the peak at i=95 is 95/150 ≈ 0.63. Each step
            // waits at least one frame.
            gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, i / (100f + dist*10f));
            yield return new WaitForSeconds(0.001f);
            i += 5;
        }

        for (float i = 100f; i > 0f;)
        {
            gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, i / (100f + dist*10f));
            yield return new WaitForSeconds(0.001f);
            i -= 5;
        }
        isFlashing = false;
        gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        yield return null;
    }
}
