using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/* Script attaché à l'image get closer du HUD */
public class GetCloser : MonoBehaviour
{
    Text text;
    Image image;

    void Awake()
    {
        UImanager.setGetCloserImg(this.gameObject);
        text = GetComponentInChildren<Text>();
        image = GetComponent<Image>();
    }

    /// <summary>
    /// Shows the text at the given size, then hides it three seconds after the last call.
    /// </summary>
    public void DisplayGetCloserImg(string txt, int textSize)
    {
        text.text = txt;
        text.fontSize = textSize;
        show(true);
        StopAllCoroutines();
        StartCoroutine(hide());
    }

    IEnumerator hide()
    {
        yield return new WaitForSeconds(3);
        show(false);
    }

    void show(bool visible)
    {
        image.enabled = visible;
        text.enabled = visible;
    }
}
