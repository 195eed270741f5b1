/*
 * Registers with UImanager on Awake and sets its Image to black at a given opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class blackScreen : MonoBehaviour
{
    void Awake()
    {
        UImanager.setBlackScreen(this.gameObject);
    }

    public void setScreenOpacitiy(float opacity)
    {
        GetComponent<Image>().color = new Color(0, 0, 0, opacity);
    }
}
