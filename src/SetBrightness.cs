/*
 * On Android, sets the screen brightness from a slider's value through a Java BrightnessController
 * object; on any other platform, it hides the slider. Start applies it once, and setBrightness can
 * be called again later.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetBrightness : MonoBehaviour
{
    public GameObject slider;
    AndroidJavaObject brightnessController;

    AndroidJavaObject activityContext = null;

    // Start is called before the first frame update
    void Start()
    {
        setBrightness();
    }

    public void setBrightness()
    {
        if( Application.platform == RuntimePlatform.Android) {
            // The first call gets the current activity and the controller from its static instance
            // method, then hands the activity to the controller. It sets the brightness on the UI
            // thread, and later calls reuse the cached controller.
            if(this.brightnessController == null)
            {
                using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                activityContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }

            using (AndroidJavaClass brightnessControllerClass = new AndroidJavaClass("com.example.BrightnessController"))
            {
                if (brightnessControllerClass != null)
                {
                    this.brightnessController = brightnessControllerClass.CallStatic<AndroidJavaObject>("instance");
                    this.brightnessController.Call("setContext", activityContext);

                    activityContext.Call( "runOnUiThread", new AndroidJavaRunnable (() => {
                      // The slider value is cast to int, so fractions are truncated.
                      brightnessController.Call("setBrightness", (int) slider.GetComponent<Slider>().value);
                      }));
                }
            }
            }
            else {
                this.brightnessController.Call("setBrightness", (int) slider.GetComponent<Slider>().value);
            }
            
        } else
        {
            slider.SetActive(false);
        }

        
    }
}
