using UnityEngine;

/* script attaché à la pearl */
public class pearl : MonoBehaviour, ITouchable
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /* fonction appelée lorsque le hit d'un raycast ayant touché la pearl est une instance de pearl */

    public void OnTouch()
    {
        Debug.Log("Touch pearl");

        // l'utilisation d'un bloc try catch permet de détecter une erreur, puis de la corriger sans crash
        try
        {
            // If the scoreboard element is missing, the early return leaves the pearl in the scene
            // so it can be touched again. It is only destroyed after being recorded.
            GameObject.Find("scoreElemPearl").GetComponent<ScoreBoardElemPearl>().pearls.Add(this);
        }// si une erreur apparaît alors la pearl n'est pas détruite
        catch
        {
            return;
        }

        Destroy(this.gameObject);
        return;
    }
}
