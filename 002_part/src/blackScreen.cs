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
        Color color = GetComponent<Image>().color;
        color.a = opacity;
        GetComponent<Image>().color = color;
    }
}
