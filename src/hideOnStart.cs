using UnityEngine;

public class hideOnStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The object runs its Awake, then hides itself on its first Start.
        gameObject.SetActive(false);
    }
}
