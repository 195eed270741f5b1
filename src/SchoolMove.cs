using UnityEngine;

/* Script permettant de déplacer le banc de poisson (en faite le père du banc de poisson) */
public class SchoolMove : Character
{
    Vector3 destination;
    bool _followPlayer;
    GameObject player;

    [HideInInspector]                               // le HideInInspector permet de ne pas appliquer la valeur dans l'incpecteur parce que le paramère est donné à l'instantiation
    public float _rangeMove;                        // correspond aux dimmensions du banc

    public FishType type;                           // dépend du type de poisson choisi par le prefab

    private void Start()
    {
        player = CharacterManager.GetPlayer();
        // Y is fixed at 1, matching the height the controller forces at Start.
        destination = new Vector3(transform.position.x, 1, transform.position.z);   //on garde le placement en Y du banc de poisson en memoire pour evité que le banc aille à une hauteur étrange
    }
    
    void Update()
    {
        moveTo();     
    }

    
    /// <summary>
    /// While not following, each frame moves the school a fraction deltaTime * moveSpeed of the
    /// remaining distance. At 0.016 s and speed 2 that is about 3% per frame, so it slows as it
    /// nears the point.
    /// </summary>
    void moveTo(){
        //si le banc doit suivre le joueur, la cible est le joueur
        if (_followPlayer){
            // Following snaps both position and destination one unit above the player, which makes
            // the Lerp below do nothing.
            transform.position = destination = player.transform.position + Vector3.up;
        }
        else if ( Vector3.Distance(transform.position , destination) < 5f ){        //sinon la cible est un point aléatoire dans le champ délimité par les dimmentions du banc
            destination += randomVector();

            //si la cible est trop loin, du joueur, on génère un nouveau point  (pour eviter que certaines cibles soient noyées dans des falaises ou autre)
            while(Vector3.Distance(player.transform.position, destination) > 20f){
                destination = new Vector3(player.transform.position.x, destination.y, player.transform.position.z) + randomVector();
            }
        }

        //on déplace le banc de poisson vers la cible
        transform.position = Vector3.Lerp(transform.position , destination , Time.deltaTime * moveSpeed );
        
    }

    public bool isFollowingPlayer(){
        return _followPlayer;
    }

    public void followPlayer(){
        _followPlayer = true;
    }

    //permet de générer un point aléatoire
    Vector3 randomVector()
    {
        // on essaye que le banc de poisson puisse se déplacer dans toutes les direction lorsqu'il est plus éloigné qu'initialement du joueur
        // X is scaled by moveSpeed / 0.25. With range 5 and speed 0.5, x spans ±10 and z spans ±5.
        return new Vector3(Random.Range(-_rangeMove * (moveSpeed / 0.25f), _rangeMove * (moveSpeed / 0.25f)), 0f, Random.Range(-_rangeMove, _rangeMove));
    }

    private void OnTriggerStay(Collider other)
    {

        //si le banc rentre en contact avec une clôture odurante l'intro ou autre
        if (other.tag == "manualFence")
        {
            //la nouvelle cible est prise autour du joueur le plus proche, pour forcer le banc de poisson à s'écarter de la clôture
            GameObject closestPlayer = CharacterManager.GetClosestPlayer(this.gameObject.transform);
            // Replaces the destination outright with a point within 20 units on x and z of the
            // closest player.
            destination = closestPlayer.transform.position + new Vector3(Random.Range(-20f, 20f), 0f, Random.Range(-20f, 20f));
        }
            
    }

    //permet de détacher le banc de poisson du joueur après une capture
    public void stopFollowing(){
        // The offset is three times a random vector, added to the last point above the player.
        _followPlayer = false;

        // on ajoute un petit offset pour que le banc de poissons ne retourne pas là où le joueur l'avait pris
        destination += randomVector() * 3 ;
    }
}
