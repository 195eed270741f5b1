/*
 * Calls UImanager.initHelp on Awake, then shows a hint through the get-closer text only while
 * hints are on in the persistent data and that hint's flag is unset. The flag is set before the
 * text is shown, and PersistentDataControl.persistentData must already exist.
 */
using UnityEngine;

/* Script attaché au HelpManager : chaque aide ne s'affiche qu'une fois */
public class helpManager : MonoBehaviour
{
    void Awake()
    {
        UImanager.initHelp();
    }

    public void displayOneFishHelp()
    {
        if (PersistentDataControl.persistentData.hintsActivated && !UImanager.getOneFish())
        {
            UImanager.setOneFish();
            UImanager.DisplayGetCloserTxt("Your school follows you. Catch the other schools!", 30);
        }
    }

    public void displaySharkHelp()
    {
        if (PersistentDataControl.persistentData.hintsActivated && !UImanager.getShark())
        {
            UImanager.setShark();
            UImanager.DisplayGetCloserTxt("Keep away from the sharks, they scare your fish!", 30);
        }
    }
}
