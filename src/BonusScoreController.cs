/*
 * Stores per-level bonus completion in PlayerPrefs, writing 1 under the key "bonusLevel" followed
 * by the level number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public static class BonusScoreController
{
    

    static int levels = 10;

    public static void BonusAchieved(int level)
    {
       
        PlayerPrefs.SetInt("bonusLevel" + level, 1);
    }

    //debug for developpers
    public static void setDefaultBonusScores()
    {
        // Resets levels 1 through 10 inclusive, with 10 taken from levels.
        for (int i = 1; i <= levels; i++)
        {
            PlayerPrefs.SetInt("bonusLevel" + i, 0);
        }
    }
}
