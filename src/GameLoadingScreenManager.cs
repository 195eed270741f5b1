/*
 * Shows a loading screen for seven seconds on the first visit and then reveals the selection
 * container. The showGameLoadingScreen flag on PersistentDataControl is cleared afterwards, so
 * later visits skip straight to the selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameLoadingScreenManager : MonoBehaviour {

    public GameObject selectionContainer;
    public Slider loadingSlider;

    private IEnumerator Start()
    {
        if(!PersistentDataControl.persistentData.showGameLoadingScreen) {
            this.gameObject.SetActive(false);
            this.selectionContainer.SetActive(true);
        }
        else {
            yield return new WaitForSeconds(7);
            this.selectionContainer.SetActive(true);
            this.gameObject.SetActive(false);
            PersistentDataControl.persistentData.showGameLoadingScreen = false;
        }    
    }

    void Update()
    {
        if (PersistentDataControl.persistentData.showGameLoadingScreen)
        {
            // Adds a sixth of a unit per second, so a slider running from 0 to 1 is full after six
            // of the seven seconds.
            this.loadingSlider.value += Time.deltaTime / 6;
        }
    }
}
