/*
 * Wins the level when an object tagged Armia enters this 2D trigger. The win happens at once, or,
 * with poDialogu set, once the kiedy dialog object no longer exists. The component also copies
 * BrakCeli into the turn manager on every frame.
 */
using UnityEngine;

public class VictoryZone : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    public bool BrakCeli;
    public bool poDialogu;
    public Dialog kiedy;
    bool wygranaPoDialogu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        else
        {
            manadzerTury.brakCeli = BrakCeli;
        }
        // Unity's null check on kiedy is also true after the object is destroyed; from then on
        // wygrałes is called every frame.
        if(wygranaPoDialogu && !kiedy)
        {
            manadzerTury.wygrałes();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Armia")
        {
            if(poDialogu == false)
            {
                manadzerTury.wygrałes();
            }
            else
            {
                wygranaPoDialogu = true;
            }
        }
    }
}
