/*
 * Registers its object with UImanager on enable and plays a sound chosen by enum from the object's
 * AudioSources.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public enum Esounds
    {
        lostFish,
        getFish
    }


    void OnEnable()
    {
        UImanager.setSoundManager(this.gameObject);
    }

    public void PlaySound(Esounds sound)
    {
        if (this.gameObject.activeInHierarchy)
        {
            // Order matters: the first AudioSource plays lostFish and the second plays getFish.
            var audioSources = this.gameObject.GetComponents<AudioSource>();
            if (sound == Esounds.lostFish)
            {
                audioSources[0].Play();
            }
            else if (sound == Esounds.getFish)
            {
                audioSources[1].Play();
            }
        }
    }
}
