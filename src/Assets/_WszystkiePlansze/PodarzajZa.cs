using UnityEngine;

public class PodarzajZa : MonoBehaviour
{
    public GameObject zaKim;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(zaKim)
        {
            // Moves at most speed units per second and never overshoots zaKim.
            transform.position = Vector3.MoveTowards(transform.position, zaKim.transform.position, Time.deltaTime * speed);
        }
    }
}
