using UnityEngine;

public class KrańceMapy : MonoBehaviour
{
    public bool maks;

    public MovementManager movMan;
    // Start is called before the first frame update
    void Start()
    {
        movMan = FindObjectOfType<MovementManager>();
        // maks marks this object as the upper map corner; otherwise it becomes the lower corner. A
        // MovementManager must exist when Start runs.
        if (maks)
        {
            movMan.maxPunkt = gameObject;
        }
        else
        {
            movMan.minPunkt = gameObject;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
