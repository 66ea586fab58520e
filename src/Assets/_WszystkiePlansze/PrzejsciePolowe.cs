/*
 * Starts a follow-up battle on field numerPola when an attacking unit enters this 2D trigger. The
 * trigger arms a 0.5 second timer, and Update calls zacznij when it runs out. zacznij moves the
 * camera to the field, loads the units of nowiPrzeciwnicy as defenders and hands off to
 * ManadzerWalki. With najpierwWrogowie set, the timer is armed only once no unit in przeciwnicy
 * has a positive level.
 */
using UnityEngine;

public class PrzejsciePolowe : MonoBehaviour
{
    public ManadzerWalki manadzerWalki;
    public TurnAndGame turnManadzer;
    public bool najpierwWrogowie;
    public NeutralArmii przeciwnicy;
    public NeutralArmii nowiPrzeciwnicy;
    public int numerPola;
    public bool kolejnePrzejscie;
    public float licznik;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzerWalki)
        {
            manadzerWalki = FindObjectOfType<ManadzerWalki>();
        }
        if(!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
        }
        if(licznik > 0)
        {
            licznik -= Time.deltaTime;

            // licznik only counts down while positive, so zacznij runs once per arming; another
            // entry during the countdown resets it to 0.5.
            if(licznik <= 0)
            {
                zacznij();
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Attackers are numbered below 5 and defenders from 5 up, so only the attacking side's
        // units arm the timer.
        if (collision.tag == "Jednostka" && collision.GetComponent<OddziałJednostek>().numerWWalce < 5)
        {
            if (najpierwWrogowie == false)
            {
                licznik = 0.5f;
            }
            else if(najpierwWrogowie == true && czyMartwi() == false)
            {
                licznik = 0.5f;
            }

        }
    }

    /// <summary>
    /// Returns true while any unit in przeciwnicy still has a level above 0.
    /// </summary>
    public bool czyMartwi()
    {
        bool zyje = false;
        for(int i = 0; i < przeciwnicy.jednostkiNeutralne.Length; i++)
        {
            if(przeciwnicy.jednostkiNeutralne[i].poziomJednostki > 0)
            {
                zyje = true;
            }
        }

        return zyje;
    }

    public void zacznij()
    {
        turnManadzer.movMan.Kamera.gameObject.transform.position = new Vector3(manadzerWalki.polaWalki[numerPola].środekPlanszy.transform.position.x, manadzerWalki.polaWalki[numerPola].środekPlanszy.transform.position.y, -10);
        manadzerWalki.ładowanie.gameObject.SetActive(true);
        if (turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaJest) //Jeżeli armia gracza jest obecnie w tej strefie
        {
            // For each unit of the army in the player's capital zone, unit i of nowiPrzeciwnicy is
            // switched on and numbered i + 5, so nowiPrzeciwnicy needs at least that many units.
            for (int i = 0; i < turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.jednostki.Length; i++) //Dla każdej broniącej
            {
                nowiPrzeciwnicy.jednostkiNeutralne[i].gameObject.SetActive(true);
                manadzerWalki.armiaBroniaca[i] = nowiPrzeciwnicy.jednostkiNeutralne[i];
                manadzerWalki.armiaBroniaca[i].numerWWalce = i + 5;
                manadzerWalki.manadzerTury.walka = true;
            }
        }
        
        manadzerWalki.muzyka.dzwiek(1);
        manadzerWalki.innyCel = kolejnePrzejscie;
        manadzerWalki.rozpoczecieWalki(numerPola);

    }
}
