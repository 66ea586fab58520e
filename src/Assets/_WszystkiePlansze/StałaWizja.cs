/*
 * Refreshes a Wizja object by switching it off and then on across two frames at each new turn,
 * until the stored turn equals doKiedy; a doKiedy of 0 keeps refreshing forever. For example, with
 * doKiedy 4 the refresh happens at each turn change up to turn 4 and stops once zapisanaTura holds
 * 4.
 */
using UnityEngine;

public class StałaWizja : MonoBehaviour
{
    public Wizja wizja;
    public int doKiedy;
    public int zapisanaTura;
    public TurnAndGame manadzerTury;
    public bool snap;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (snap)
        {
            if (wizja.gameObject.activeSelf == true)
            {
                wizja.gameObject.SetActive(false);
            }
            else
            {
                wizja.gameObject.SetActive(true);
                snap = false;
            }
        }

        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        if(doKiedy != zapisanaTura || doKiedy == 0)
        {
            if(zapisanaTura != manadzerTury.aktualnaTura)
            {
                zapisanaTura = manadzerTury.aktualnaTura;
                snap = true;
            }
        }
    }
}
