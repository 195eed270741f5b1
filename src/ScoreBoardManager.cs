/*
 * Registers its game object as the scoreboard with UImanager on Awake. It totals collected and
 * existing fish over its children that carry a ScoreBoardElem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ScoreBoardManager : MonoBehaviour {
    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        UImanager.setScoreBoard(this.gameObject);
    }

    /// <summary>
    /// Gathers direct children only, in hierarchy order; deeper descendants are not included.
    /// </summary>
    GameObject[] getChilds() {
        int count = this.gameObject.transform.childCount;
        List<GameObject> childs = new List<GameObject>();

        for(int i = 0; i < count; i++) {
            childs.Add(this.gameObject.transform.GetChild(i).gameObject);
        }

        return childs.ToArray();
    }

    public int getNumberOfCapturedFish() {
        GameObject[] childs = this.getChilds();
        int currentFishNumber = 0;

        foreach(GameObject child in childs) {
            // Children without a ScoreBoardElem add nothing. If two children track the same fish
            // type, those schools are counted twice.
            if(child.GetComponent<ScoreBoardElem>()) {
                currentFishNumber += child.GetComponent<ScoreBoardElem>().getCurrentFishNumber();
            }
        }
        return currentFishNumber;
    }

    public int getTotalNumberOfFish() {
        GameObject[] childs = this.getChilds();
        int totalCount = 0;

        foreach(GameObject child in childs) {
            if(child.GetComponent<ScoreBoardElem>()) {
                totalCount += child.GetComponent<ScoreBoardElem>().getMaxFishNumber();
            }
        }
        return totalCount;
    }
}
