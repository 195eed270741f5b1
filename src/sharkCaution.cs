using UnityEngine;

/* c'est script permet d'afficher le message lorsque le joueur est en danger */
public class sharkCaution : MonoBehaviour
{
    void Update()
    {
        fearTheShark();
    }

    /* permet d'afficher le message lorsque le joueur est en danger*/   
    void fearTheShark()
    {
        // on récupère le requin le plus proche
        GameObject shark = CharacterManager.getClosestShark(this.gameObject.transform);

        // Below 10 units the distance is passed on every frame. This script never turns the red
        // screen off.
        if (shark == null) return;

        // on calucle la distance entre le requin et le joueur
        float distance = Vector3.Distance(this.gameObject.transform.position, shark.transform.position);
        // si distance < 10 alors on active l'écran rouge danger
        if (distance < 10)
            UImanager.getRedSharkCautionScreen().GetComponent<redSharkCaution>().activeRedSharkCaution(distance);
    }
}
