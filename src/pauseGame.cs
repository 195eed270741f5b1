/*
 * Pauses and resumes the game by setting Time.timeScale to 0 or 1, which halts or restores
 * time-scaled updates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class pauseGame : MonoBehaviour
{

    public void pause()
    {
        Time.timeScale = 0;
    }

    public void unPause()
    {
        Time.timeScale = 1;
    }
}
