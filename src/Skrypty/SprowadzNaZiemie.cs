using UnityEngine;

public class SprowadzNaZiemie : MonoBehaviour
{
    public GameObject spadaj;
    public MiejsceStolicy toTo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // While toTo is set, the target is re-read each frame as capital 0.
        if(toTo)
        {
            spadaj = toTo.manadzerTury.wszystkieStolice[0].gameObject;
        }

        // Only a z below -1 is snapped back to 0, keeping x and y. For example, -3 becomes 0,
        // while -0.5 is left as it is.
        if(spadaj.transform.position.z < -1)
        {
            spadaj.transform.position = new Vector3(spadaj.transform.position.x, spadaj.transform.position.y, 0);
        }
    }
}
