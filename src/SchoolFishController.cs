using System.Collections.Generic;
using UnityEngine;

/* Script qui sert à initialiser les bancs de poissons en début de jeu */
public class SchoolFishController : MonoBehaviour
{

    /// <summary>
    /// Number of fish AddFish spawns at Start; zero or a negative value spawns none.
    /// </summary>
    public int amount = 10;                     //le nombre de poissons total du banc de poissons
    /// <summary>
    /// turnOffChild divides the kept fish's scale by this and turnOnChild multiplies it back, so it
    /// must not be zero. With 3, a scale of 1 becomes about 0.33 on capture and returns to 1 on
    /// release.
    /// </summary>
    public float  catchScaleFactor = 3f;        // facteur d'échelle appliqué au poisson restant au moment de la capture
    public EtypeOfSchool typeOfSchool;          //variable qui détermine la composition du banc entre les enfants

    public SchoolFishChild[] _childPrefab;      // tableau des enfants pour créer le banc
    public float _schoolSpeed;                  // vitesse du père (pas des enfants)
    public float _schoolMoveRange;              // la distance maximale qu'il peut parcourir
    public Vector3 _schoolSize;                 // la taille du banc de poisson

    //le reste des variables sont des informations à passer aux enfants lors de la création du banc
    public float _averageFishSpeed;
    public float _fishFearSpeed;
    public float _fishRotationSpeed;
    public List<SchoolFishChild> _activeFish;   // tableau des enfants qui composent le banc

    public enum EtypeOfSchool
    {
        MixFish,
        oneKinfOfFish
    }

    private GameObject target;           //l'enfant du père qui servira de cible pour les autres enfants

    /// <summary>
    /// Needs at least one child already in place, because child 0 becomes the target. Spawned fish
    /// are parented after it, so it stays at index 0.
    /// </summary>
    void Start(){
        
        //on place le banc à la meme hauteur que les pierres pour éviter que la cible aille trop haut et poursuive le joueur
        this.gameObject.transform.position = new Vector3(transform.position.x ,1 ,transform.position.z );

        //on met la cible sur le premier enfant
        target =  this.gameObject.transform.GetChild(0).gameObject;

        //on initialise les valeurs de la cible
        target.GetComponent<SchoolMove>()._rangeMove = _schoolMoveRange;
        target.GetComponent<SchoolMove>().moveSpeed = _schoolSpeed;
       
        // The target must be set up before spawning, since every fish receives its transform.
        AddFish(amount); //on génère le banc

    }

    /// <summary>
    /// _childPrefab must not be empty. Random.Range(0, 0) returns 0 and the index would be out of
    /// range. In oneKinfOfFish mode this first draw is used for every fish and for the target type.
    /// In MixFish mode the target type only matches this first draw.
    /// </summary>
    void AddFish(int amount){

        //on génère un type de poisson aléatoire
        int rand = Random.Range(0, _childPrefab.Length);

        //pour les banc composé au hasard entre différents types de poissons, on assigne le type de poisson choisi pour la cible aux enfants
        target.GetComponent<SchoolMove>().type = _childPrefab[rand].fishType;

        for ( int i = 0 ; i < amount ; i++){

            //pour les banc composé au hasard entre différents types de poissons, on génère un nouveau poisson aléatoire à chaque fois
            if (typeOfSchool == EtypeOfSchool.MixFish){ rand = Random.Range(0, _childPrefab.Length); }

            //on crée un vecteure aléatoire entre les range du banc de poisson, qui sera le placement relatif du poisson par rapport au parent
            Vector3 randomPos = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-2.5f, 2.5f));
            // The offsets are fixed at ±1 on x and y and ±2.5 on z, whatever _schoolSize is. A
            // school at (10, 1, 5) spawns fish in x 9..11, y 0..2 and z 2.5..7.5.
            randomPos += transform.position;        //on tient compte de l'endroit où se trouve le banc de poisson

            //on crée le poisson
            SchoolFishChild fish = Instantiate(_childPrefab[rand], randomPos , Quaternion.identity);

            //on passe des informations au poisson sur le banc et la cible du poisson
            fish._spawner = this;
            fish._fishTarget = target.transform;
            fish._fishSpeed = _averageFishSpeed;
            fish._schoolSize = _schoolSize;
            fish._rotationSpeed = _fishRotationSpeed;
            fish._fearSpeed = _fishFearSpeed;

            _activeFish.Add(fish);

            AddChildToParent(fish.gameObject.transform);
        }
    }

    //le fonction qui fait des enfants des enfants du banc
    void AddChildToParent(Transform child)
    {
        child.parent = gameObject.transform;
    }

    //pour avoir un petit jolie cube qui montre les dimmensions du banc
    void OnDrawGizmosSelected(){
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position, _schoolSize);
    }

    //on désactive les poissons fuyant le joueur pour n'en garder qu'un seul
    public void turnOffChild()
    {
        // Child 0 is the SchoolMove target and child 1 is the fish that is kept, so hiding starts
        // at index 2. This needs at least two children.
        for ( int i = 2 ; i < this.gameObject.transform.childCount ; i++)
            this.gameObject.transform.GetChild(i).gameObject.SetActive(false);

        //le poisson restant se met à suivre le joueur
        this.gameObject.transform.GetChild(1).gameObject.GetComponent<Fish>().isFollowing = true;

        //on réduit la taille du poisson restant
        Vector3 scale = this.gameObject.transform.GetChild(1).transform.localScale;
        // Shrinks relative to the current scale. Two calls without a turnOnChild between them
        // would shrink it twice.
        this.gameObject.transform.GetChild(1).transform.localScale = new Vector3(scale.x / catchScaleFactor, scale.y / catchScaleFactor, scale.z / catchScaleFactor   );
    }

    //on réactive les poissons
    public void turnOnChild()
    {
        for (int i = 2; i < this.gameObject.transform.childCount; i++){
            this.gameObject.transform.GetChild(i).gameObject.SetActive(true);
            // Every fish brought back is made uncatchable along with the kept one.
            this.gameObject.transform.GetChild(i).GetComponent<Fish>().uncatchable();
        }

        //on arrête de suivre le joueur
        this.gameObject.transform.GetChild(1).gameObject.GetComponent<Fish>().isFollowing = false;

        //on rétabli la taille initiale du poisson restant
        Vector3 scale = this.gameObject.transform.GetChild(1).transform.localScale;
        this.gameObject.transform.GetChild(1).transform.localScale = new Vector3(scale.x * catchScaleFactor, scale.y * catchScaleFactor, scale.z * catchScaleFactor);

        //pour évité le bug où le poisson est toujours considéré comme attrapable alors qu'il a été relâché
        this.gameObject.transform.GetChild(1).GetComponent<Fish>().uncatchable();

        // Called last, after the fish are restored, so the school leaves the player at its normal
        // size.
        this.gameObject.transform.GetChild(0).gameObject.GetComponent<SchoolMove>().stopFollowing();

    }
}
