using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class goldTurtleBonus : moveGeneric
{
    [HideInInspector]
    public bool _isFolling;

    /// <summary>
    /// Limits the inspector value to -90..90. LateUpdate forces it as the x rotation every frame.
    /// </summary>
    [Range(- 90, 90)]
    public float turtleOrientationAngle = -45;

    public float showTimer = 45;
    public float hideTimer = 45;

    /* On défini un timer pendant lequel l'objet est invisible, puis visible */
    IEnumerator invisible()
    {
        // The turtle starts hidden for hideTimer, then shows for showTimer. With the defaults this
        // is a 90 second cycle that restarts itself.
        turnOffChild();
        yield return new WaitForSeconds(hideTimer);
        turnOnChild();
        yield return new WaitForSeconds(showTimer);
        StartCoroutine(invisible());
    }

    void Awake()
    {
        // Started in Awake so the turtle is already hidden on the first frame.
        StartCoroutine(invisible());
    }

    void Update()
    {
        newDestination();
        if (_isFolling == true){ follow(); }
        else { move(); }
    }

    void LateUpdate() //Correction d'orientation dû à la structure au dessus des yeux
    {
        // Runs after Update, so it overrides the x angle set by the Lerp or LookAt.
        transform.eulerAngles = new Vector3(turtleOrientationAngle, transform.eulerAngles.y, transform.eulerAngles.z);
    }

    /* déplace la tortue vers le joueur */
    void follow()
    {
        //on déplace la tortue vers le joueur
        GameObject target = CharacterManager.GetPlayer();
        this.transform.LookAt(target.gameObject.transform);
        // The turtle stops 3 units from the player instead of reaching them.
        if (Vector3.Distance(target.transform.position, transform.position) > 3f)
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * moveSpeed);
    }

    /* pour la déplacer autour du joueur */
    void move()
    {
        // a cause du prefab des fishs l'ajout de la fonction GetClosestPlayer de la classe CharacterManager s'avère nécessaire ! (le prefab a été fait à 6 joueurs)
        if (Vector3.Distance(CharacterManager.GetClosestPlayer(transform).transform.position, transform.position) < catchDistance && catchable == true)
            isCatch();

        // The catch check above only passes while catchable is true, which is the visible phase of
        // the cycle.
        Quaternion targetRotation = Quaternion.LookRotation(destination - transform.position);
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.smoothDeltaTime * rotationSpeed);
        transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * moveSpeed);
    }

    /* permet de rendre invisible la tortue en bleue */
    void turnOffChild()
    {
        // The child count is read once, before the loop.
        for (int count = gameObject.transform.childCount, i = 0; i < count; i++)
            gameObject.transform.GetChild(i).gameObject.SetActive(false);

        catchable = false;
    }

    /* permet de rendre visible la tortue en bleue */
    public void turnOnChild()
    {
        for (int count = gameObject.transform.childCount, i = 0; i < count; i++)
            gameObject.transform.GetChild(i).gameObject.SetActive(true);

        catchable = true;
    }

    /* fonction appelée si la tortue est attrapée */
    void isCatch()
    {
        // A missing BonusButton also skips the 5-point bonus.
        try
        {
            GameObject.Find("BonusButton").GetComponent<bonusObjectiveScript>().setBonusComplete();
            BonusScoreController.BonusAchieved(5);
        }
        catch
        {
            Debug.Log(
                "No BonusButton in the scene ! Need one. don't consider this warning if it appears when you stop the game");
        }

        try
        {
            UImanager.DisplayGetCloserTxt("You caught the octopus !", 42);
        }
        catch
        {
            
        }



        // Stored in PlayerPrefs, so the flag outlives the session.
        PlayerPrefs.SetInt("turtle", 1);
        _isFolling = true;
        // Stops the show and hide cycle, leaving the turtle visible. _isFolling keeps move() and
        // isCatch from running again.
        StopAllCoroutines();
    }
}
