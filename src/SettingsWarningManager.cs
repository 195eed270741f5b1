/*
 * Runs two coroutines that restart themselves. One pings two hosts every three seconds and shows
 * the internet warning after repeated failures. The other checks each second whether location
 * services are on and toggles the GPS warning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingsWarningManager : MonoBehaviour {

	public GameObject gpsWarning;
	public GameObject internetWarning;

    Ping googleMaps;
    Ping qq;
    int internetFailedCount = 0;
    int maxPingTime = 2500;
    int maxInternetFailedAttempts = 2;


    void Start() {
        StartCoroutine(PingGoogle());
        StartCoroutine(checkGPS());
    }

	IEnumerator PingGoogle()
    {
        googleMaps = new Ping("8.8.8.8");
        qq = new Ping("www.qq.com");
        yield return new WaitForSeconds(3);

        // A round fails only if both pings are unfinished (time -1) or slower than 2500 ms. Any
        // success hides the warning and resets the count.
        if ((googleMaps.time < 0 || googleMaps.time > this.maxPingTime) && (qq.time < 0 || qq.time > this.maxPingTime)) {
            internetFailedCount++;
        } else
        {
            this.internetWarning.SetActive(false);
            internetFailedCount = 0;
        }

        // With a limit of 2, the warning appears on the third failed round in a row, about nine
        // seconds, and the count then restarts.
        if(internetFailedCount > this.maxInternetFailedAttempts)
        {
            this.internetWarning.SetActive(true);
            internetFailedCount = 0;
        }

        StartCoroutine(PingGoogle());
    }

    IEnumerator checkGPS() {
        yield return new WaitForSeconds(1);

        if(!Input.location.isEnabledByUser) {
            this.gpsWarning.SetActive(true);
        }

        if(Input.location.isEnabledByUser) {
            this.gpsWarning.SetActive(false);
        }
        
        StartCoroutine(checkGPS());
    }
}
