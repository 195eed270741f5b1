using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* Bonus du dragon de mer */
/* Se déplace dans une certaine range */
/* Si findKey est activé, il se dirige vers la clé */
public class SeaDragonMove : Fish
{
    public float _rangeMove ;
    public bool findKey;

    private Vector3 destination;
    public float _rotationSpeed = 5f;
    


    private void Start()
    {
        transform.position = new Vector3(transform.position.x, 1, transform.position.z);
        destination = transform.position;
        // The coroutine restarts itself, so the stuck check runs for the dragon's whole life.
        StartCoroutine(isNotLock()); //Vérifie si le fishdragon est bloqué, si oui changement de destination
    }
    void Update()
    {
        if (findKey) //si le fishdragon veut trouver la clé
        {
            // The key must be a scene object named "key". Its position is read only once, so if
            // the key moves later it is not followed.
            if (GameObject.Find("key") != null) // Sécurité
            {
                Vector3 keypos = GameObject.Find("key").transform.position;
                destination = new Vector3(keypos.x, 1, keypos.z); // Delete le y à la clé pour eviter le décollage sur la skybox
                // Cleared so the key position is only taken once. Setting findKey to true again
                // picks it up anew.
                findKey = false; // pour pas refaire New DestinationV3
            }
            else
            {
                findKey = false; // Sécurité 2 au cas où la "clé" soit détruite avant, pour pas faire de boucle dans cond.
            }
            
            
        }
        
        else if (Vector3.Distance(transform.position, destination) < 3f) // si la destination à atteindre est trop proche alors nouvelle destination aléatoire
        {
            // Cos and sin take two independent angles, so the direction is not of unit length. For
            // example, cos 0° and sin 90° give a length of about 1.41.
            Vector3 direction = new Vector3(Mathf.Cos(Random.Range(-135, 135) * Mathf.Deg2Rad), 0, Mathf.Sin(Random.Range(-135, 135) * Mathf.Deg2Rad)); //Angle
            direction = new Vector3(direction.x, 0f, direction.z); // Delete le y pour eviter les décollage sur la skybox
            float randomize = Random.Range(0, _rangeMove); 
            destination += direction * randomize; // nouvelle destination

            Debug.DrawLine(transform.position, destination, Color.red, 5f); //visuel console Unity
            
        }

        moveSeaDragon(); //envoie la fonction de déplacement
        
    }
    IEnumerator isNotLock() //Coroutine de changement de trajectoire si inatteignable
    {
        Vector3 teleportpos = gameObject.transform.position;
        yield return new WaitForSeconds(5f); //Vérifie la trajectoire toutes les 5 sec

        // Moving less than 1 unit in 5 seconds counts as stuck and shifts the destination.
        if (Vector3.Distance(gameObject.transform.position, teleportpos) < 1f) // Si la position n'a presque pas changé, changer de destination
        {
            // The x angle is drawn from ±200 degrees but z from ±135, unlike the wander step in
            // Update.
            Vector3 direction = new Vector3(Mathf.Cos(Random.Range(-200, 200) * Mathf.Deg2Rad), 0, Mathf.Sin(Random.Range(-135, 135) * Mathf.Deg2Rad)); //Angle
            direction = new Vector3(direction.x, 0f, direction.z); // Delete le y pour eviter les décollage sur la skybox
            float randomize = Random.Range(0, _rangeMove); 
            destination += direction * randomize; // nouvelle destination

            Debug.DrawLine(transform.position, destination, Color.blue, 5f); //visuel console Unity
            Debug.Log("LOCKED");
        }
        StartCoroutine(isNotLock());
    }
    void moveSeaDragon()  // Function de déplacement basique
    {
        Quaternion targetRotation = Quaternion.LookRotation(destination - transform.position); // Rotation vers la destination
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, (Time.smoothDeltaTime) * _rotationSpeed); // Rotation progressive
        // MoveTowards never overshoots, so the dragon stops exactly on the destination until
        // Update picks a new one.
        transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * moveSpeed); // Place Destination et déplacement
        
      
    }

    Vector3 randomVector() // Random sur le plan horizontal
    {
        return new Vector3(Random.Range(-_rangeMove, _rangeMove), 0f, Random.Range(-_rangeMove, _rangeMove)); 
    }

    private void OnTriggerStay(Collider other) // Ne peut pas aller sur la tour d'intro.
    {
        if (other.tag == "manualFence")
        {
            GameObject player = CharacterManager.GetClosestPlayer(this.gameObject.transform); // si le dragon de mer rentre en contact avec la clôture, nouvelle destination autour du joueur afin qu'il s'en écarte.
            // Replaces the destination with a point within 20 units of the closest player on x and
            // z.
            destination = player.transform.position + new Vector3(Random.Range(-20f, 20f), 0f, Random.Range(-20f, 20f));
        }
    }

    }
