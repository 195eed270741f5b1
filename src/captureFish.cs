using UnityEngine;

/* Ce script gère la capture des banc de poisson */
/* et l'affichage du message gagné si tous les bancs sont capturés */
public class captureFish : MonoBehaviour
{
    /// <summary>
    /// The distance must be strictly below this value.
    /// </summary>
    public int CapturingDistance = 5;
    
    void Start(){}

    void Update()
    {
        // affichage du message gagné
        if ( hasWon() )
        {
            // Once won, this runs every frame, and capture checks still continue after it.
            UImanager.getWinScreen().gameObject.SetActive(true);
            UImanager.getGetCloserImg().gameObject.transform.parent.gameObject.SetActive(false);
        }

        captureFishAround();
    }

    /* si le nombre de banc de poisson capturés et le nombre maximum de banc de poisson en jeu correspondent, alors on peut dire que le joueur a gagné */
    bool hasWon()
    {
        if ( UImanager.getNumberOfCapturedFish() == UImanager.getTotalNumberOfFish() )
        {
            // A total of zero means no school is counted yet, so an empty count does not show the
            // win screen at start.
            if ( UImanager.getTotalNumberOfFish() == 0 ) return false;
            return true;
        }

        return false;
    }

    void captureFishAround()
    {
        //on prend le poisson du banc de poisson le plus proche afin d'avoir une référence au script combiné du poisson et du banc de poisson
        GameObject target = CharacterManager.GetClosestSchoolFish(this.gameObject.transform);

        //pour l'initialisation, on vérifie que target existe déjà (en faite change à partir du moment où plus d'un joueur est présent)
        if (!target) return;

        //si le joueur est à la distance souhaitée pour la capture, et que le poisson est attrapable
        if (Vector3.Distance(target.transform.position, this.gameObject.transform.position) < CapturingDistance && target.GetComponent<Fish>().canBeCatch == true)
        {

            //affiche le message de la capture
            UImanager.getGetCloserImg().GetComponent<GetCloser>().DisplayGetCloserImg("You caught a school", 42);
            UImanager.getSoundManager().GetComponent<SoundManager>().PlaySound(SoundManager.Esounds.getFish);
            // The target must be a fish whose parent carries SchoolFishController, with the
            // SchoolMove target at child 0. Following is started before the other fish are hidden.
            target.transform.parent.GetChild(0).GetComponent<SchoolMove>().followPlayer(); //fonction pour faire suivre le banc
            target.transform.parent.GetComponent<SchoolFishController>().turnOffChild();

            // affiche l'aide indiquant qu'il est possible de rendre le poisson
            try
            {
                GameObject.Find("HelpManager").transform.GetComponent<helpManager>().displayOneFishHelp();
            }
            catch
            {
                Debug.Log("No HelpManager in this scene");
            }
        }

        return;
    }
}
