/*
 * Keeps one instance alive across scene loads and reaches it through the static persistentData
 * field. It holds session-wide flags, such as whether the loading screen still needs to show. It
 * also sends the distance travelled to Unity Analytics when the app pauses, and it seeds a static
 * table of help-tooltip flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class PersistentDataControl : MonoBehaviour
{
    public static Dictionary<string, int> friendAnim = new Dictionary<string, int>();
    public static Dictionary<string, bool> helpTooltipsDisplayed = new Dictionary<string, bool>();
    public static PersistentDataControl persistentData; // Static instance of PersistentDataControl which allows it to be accessed by any other script.
    public bool showGameLoadingScreen = true;
    public bool hintsActivated = true;
    public float distanceTravelled;
    public bool deviceIsCalibrated;
    public bool hardwareChecksComplete;
    public bool fenceDeactivated;
    private int levelSwitchCount;
    public bool marketingVersionON;
    public bool debugModeON;

    void Awake()
    {
        //Check if instance already exists
        if (persistentData == null)
        {
            // The first instance survives scene loads and becomes the shared one. Copies that come
            // from reloaded scenes destroy their whole game object, so only one remains.
            DontDestroyOnLoad(gameObject);
            persistentData = this;
        }
        else if (persistentData != this)
        {
            Destroy(gameObject);    
        }
    }

    void Update()
    {
        
    }

    void OnApplicationPause() {
        Analytics.CustomEvent("SessionPauseDistance", new Dictionary<string, object> {
          { "distanceTravelled", distanceTravelled }
        });
    }

    public static void initHelpTooltips() 
    {
        // Seeds only when empty, so repeated calls don't throw on duplicate keys from Add.
        if(helpTooltipsDisplayed.Count == 0) 
        {
            helpTooltipsDisplayed.Add("noFish", false);
            helpTooltipsDisplayed.Add("oneFish", false);
            helpTooltipsDisplayed.Add("collectFish", false);
            helpTooltipsDisplayed.Add("shark", false);
            helpTooltipsDisplayed.Add("bonus", false);
        }
    }
}
