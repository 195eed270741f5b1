using UnityEngine;

/* Script attaché à la tortue dans la cage du dock */
public class turtleInCage : MonoBehaviour
{
    public float moveSpeed;

    private float i = 0;
    private bool free = false;

    public float upFactor = 0.5f;
    public int maxHeight = 30;

    void Update()
    {
        //si la tortue a été libérée alors elle s'envole
        if (free == true)
        {
            // The target is recomputed each frame from one unit forward in world z plus upFactor
            // up. With 0.5, about 45% of each step is height gain. With upFactor 0 it never
            // reaches maxHeight.
            transform.position = Vector3.MoveTowards(transform.position, transform.position + Vector3.forward + new Vector3(0f, upFactor, 0f), Time.deltaTime * moveSpeed);
            i += upFactor;
        }

        // une fois assez haute, la tortue est détruite
        if (transform.position.y >= maxHeight)
        {
            // The height check also runs before the turtle is freed, so one placed at or above
            // maxHeight is destroyed at once.
            Destroy(this.gameObject);
        }

    }

    /* fonction appelée lorsque l'on veut libérer la tortue */
    public void freeTurtle(){
        //elle joue son animation de nage
        this.gameObject.GetComponent<Animation>().Play("swim");

        //elle décolle
        free = true;
    }

}
