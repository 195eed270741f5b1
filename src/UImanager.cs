/*
 * Acts as a static registry: UI components register their game objects here, usually in Awake, and
 * other scripts fetch them by getter. It also keeps help flags and a calibration flag. It forwards
 * fish counts and get-closer messages to the registered scoreboard and get-closer objects. Because
 * the fields are static, a registration outlives its scene until something replaces it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class UImanager
{
    static GameObject scoreBoard;
    static GameObject getCloserImg;
    static GameObject initGame;
    static GameObject winScreen;
    static GameObject calibrationScreen;
    static GameObject calibrationStepNumber;
    static GameObject blackScreen;
    static GameObject redSharkCaution;
    static GameObject soundManager;
    static GameObject hazardWarning;
    /// <summary>
    /// Keys are seeded by initHelp. The getters and setters index the table directly, so they throw
    /// KeyNotFoundException if initHelp hasn't run.
    /// </summary>
    static Dictionary<string, bool> help = new Dictionary<string, bool>();

    static int nbMaxGoldFish = 0;
    static int nbMaxDragonFish = 0;
    static int nbCurrentGoldFish = 0;
    static int nbCurrentDragonFish = 0;
    static bool calibration = false;

    public static void resetFishValue() {
        nbMaxGoldFish = 0;
        nbMaxDragonFish = 0;
        nbCurrentGoldFish = 0;
        nbCurrentDragonFish = 0;
    }

    public static void initHelp() {
        // Seeds only when empty, so later calls don't hit duplicate-key errors from Add, and flags
        // already set to true are kept.
        if(help.Count == 0) {
            help.Add("noFish", false);
            help.Add("oneFish", false);
            help.Add("catchFish", false);
            help.Add("shark", false);
        }
    }

    public static bool getNoFish() {
        return help["noFish"];
    }

    public static bool getOneFish() {
        return help["oneFish"];
    }

    public static bool getCatchFish() {
        return help["catchFish"];
    }

    public static bool getShark() {
        return help["shark"];
    }

    public static void setNoFish() {
        help["noFish"] = true;
    }

    public static void setOneFish() {
        help["oneFish"] = true;
    }

    public static void setCatchFish() {
        help["catchFish"] = true;
    }

    public static void setShark() {
        help["shark"] = true;
    }

    public static void setSoundManager(GameObject elem) {
        soundManager = elem;
    }

    public static GameObject getSoundManager() {
        return soundManager;
    }

    // Gestion de l'avertissement sur les requins proches
    public static void setRedSharkCautionScreen(GameObject elem) {
        redSharkCaution = elem;
    }

    public static GameObject getRedSharkCautionScreen() {
        return redSharkCaution;
    }

    public static void setHazardWarning(GameObject elem) {
        hazardWarning = elem;
    }

    public static GameObject getHazardWarning() {
        return hazardWarning;
    }



    // Gestion de l'étape du calibrage
    public static void setCalibrationStepNumber(GameObject elem) {
        calibrationStepNumber = elem;
    }

    public static GameObject getCalibrationStepNumber() {
        return calibrationStepNumber;
    }

    //Gestion du calibrage
    public static void setIsCalibrate() {
        // Only ever sets the flag to true; nothing in this class clears it.
        if(!UImanager.calibration) {
            calibration = true;
        }
    }

    public static bool getIsCalibrate() {
        return calibration;
    }

    //Gestion de l'image get closer
    public static void setGetCloserImg(GameObject elem) {
        getCloserImg = elem;
    }

    public static GameObject getGetCloserImg() {
        return getCloserImg;
    }

    public static void DisplayGetCloserTxt(string txt, int textSize = 42)
    {
        // Needs a registered object with a GetCloser component, otherwise this throws; callers
        // such as ScoreBoardElemPearl wrap the call in try.
        getCloserImg.GetComponent<GetCloser>().DisplayGetCloserImg(txt, textSize);
    }



    //Gestion du ScoreBoard
    public static void setScoreBoard(GameObject elem) {
        scoreBoard = elem;
    }

    public static GameObject getScoreBoard() {
        return scoreBoard;
    }



    // Gestion du InitGame
    public static void setInitGame(GameObject elem) {
        initGame = elem;
    }

    public static GameObject getInitGame() {
        return initGame;
    }



    // Gestion du WinScreen
    public static void setWinScreen(GameObject elem) {
        winScreen = elem;
    }

    public static GameObject getWinScreen() {
        return winScreen;
    }

    // Gestion du calibrationScreen
    public static void setcalibrationScreen(GameObject elem) {
        calibrationScreen = elem;
    }

    public static GameObject getcalibrationScreen() {
        // Unity's bool check treats a destroyed object as false, so this returns a real null once
        // the calibration screen is gone. Plain null comparisons, as in redSharkCaution, can then
        // detect it.
        if(calibrationScreen) {
            return calibrationScreen;
        }

        return null;
    }



    // Gestion du nombre de poissons capturés
    public static int getNumberOfCapturedFish() {
        // Delegates to the ScoreBoardManager on the registered scoreboard and throws if none has
        // registered.
        return scoreBoard.GetComponent<ScoreBoardManager>().getNumberOfCapturedFish();
    }

    public static int getTotalNumberOfFish() {
        return scoreBoard.GetComponent<ScoreBoardManager>().getTotalNumberOfFish();
    }

    // Gestion du BlackScreen
    public static void setBlackScreen(GameObject elem) {
        blackScreen = elem;
    }

    public static GameObject getBlackScreen() {
        return blackScreen;
    }
}
