using UnityEngine;

/* Script attaché à la coquille */
public class seaShell : MonoBehaviour, ITouchable
{
    /// <summary>
    /// The collider is never re-enabled here, so each shell can be opened only once.
    /// </summary>
    public void OnTouch()
    {
        Debug.Log("Touch shell");

        //déclenche l'animation d'ouverture de la coquille
        transform.GetComponent<Animator>().SetTrigger("open");

        //on désactive le collider pour qu'on ne puisse pas relancer l'animation pendant qu'elle est en train de jouer
        transform.GetComponent<BoxCollider>().enabled = false;
    }
}
