/*
 * Hides its own game object at the next LateUpdate after continuePlaying sets a flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class ContinueToPlay : MonoBehaviour
{
    bool play = false;

    // Update is called once per frame
    void LateUpdate()
    {
        if (play)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void continuePlaying() {
        play = true;
    }
}
