/*
 * Probe for the current AI-controlled unit: it travels toward the battle's target, records tiles
 * and units it touches through triggers, and either clicks a reachable empty tile or shifts to a
 * nearby free point. It belongs to the unit whose numerWWalce equals numerecek and switches itself
 * off otherwise. Update runs a state machine over movement, reverseMovement and the licznik timer,
 * with reverseMovement taking priority.
 */
using UnityEngine;

public class Próbnik : MonoBehaviour
{   
    public KratkaWalki gdzie;
    public float odPoczatku;
    public float odleglosc;
    public Vector3 punktStartowy;
    public float speed;
    public bool movement;
    public bool reverseMovement;
    public Vector3 cel;
    public KratkaWalki znalezionaKratka;
    public GameObject przeciwnik;
    public bool sprawdzanie;
    public CircleCollider2D kolajder;
    private Vector3 pomoc;
    /// <summary>
    /// Countdown in seconds; a new decision is taken only once it reaches zero while nothing is
    /// moving.
    /// </summary>
    public float licznik;
    public ManadzerWalki walka;
    
    public bool znalezione;
    private bool triger;
    public int zasieg;
    public int numerecek;
    private bool enemy;
    public Vector3 obecnaPozycja;
    
    public int X;
    public int Y;

    void Start()
    {
        kolajder = gameObject.GetComponent<CircleCollider2D>();
        walka = FindObjectOfType<ManadzerWalki>();
    }

    
    void Update()
    {
        if (!walka)
        {
            walka = FindObjectOfType<ManadzerWalki>();
        }
        if (walka.obecnaJednostka.numerWWalce != numerecek)
        {
            gameObject.SetActive(false);
        }

        if (walka.obecnaJednostka.AIkontrolled)
        {
            // Decision point: with a tile found the probe may first shift next to it, then
            // rozpoczecieRuchu clicks it or starts moving; without one it waits another 0.1 s.
            if (licznik <= 0 && !movement && !walka.poruszanie)
            {
                kolajder.enabled = kolajder.enabled;

                if (znalezionaKratka)
                {
                    if (walka.PanTuNieStal(znalezionaKratka.transform.position) && walka.obecnaJednostka.transform.position != znalezionaKratka.gameObject.transform.position)
                    {
                        gameObject.transform.position = szukanieNajblizszej(znalezionaKratka.transform.position);
                    }

                    rozpoczecieRuchu();

                }
                else
                {
                    licznik = 0.1f;
                }
            }

            if (licznik >= 0)
            {
                licznik -= Time.deltaTime;
            }

            // Pulls the probe back toward the unit at half speed until the found tile lies within
            // the unit's speed plus 0.5.
            if (reverseMovement)
            {
                odPoczatku = obliczanieOdleglosci(walka.obecnaJednostka.gameObject.transform.position, gameObject.transform.position);
                transform.position = Vector3.MoveTowards(gameObject.transform.position, walka.obecnaJednostka.transform.position, ((speed / 2) * Time.deltaTime));

                if (znalezionaKratka && obliczanieOdleglosci(walka.obecnaJednostka.transform.position, znalezionaKratka.transform.position) < walka.obecnaJednostka.typ.predkosc[walka.obecnaJednostka.frakcja] + 0.5f)
                {
                    reverseMovement = false;
                }
            }
            else if (movement && !reverseMovement)
            {
                odPoczatku = obliczanieOdleglosci(walka.obecnaJednostka.gameObject.transform.position, gameObject.transform.position);
                transform.position = Vector3.MoveTowards(gameObject.transform.position, cel, speed * Time.deltaTime);
                // Stops on reaching cel or once the probe is within 0.25 of the odleglosc distance
                // from the unit, then waits 0.25 s.
                if (obliczanieOdleglosci(gameObject.transform.position, cel) < 0.25f || odPoczatku >= odleglosc - 0.25f)
                {
                    movement = false;
                    licznik = 0.25f;
                }
            }
            else if (!movement && !reverseMovement) 
            {
                // Idle: aims at the battle's target and, if the found tile is not empty and not
                // under the unit, moves next to it.
                cel = walka.cel.gameObject.transform.position;

                if (znalezionaKratka && znalezionaKratka.statusKratki != "Pusta" && walka.obecnaJednostka.obecnaKratka != znalezionaKratka)
                {
                    gdzie = znalezionaKratka;
                    gameObject.transform.position = szukanieNajblizszej(znalezionaKratka.transform.position);
                }
                
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Jednostka" && obliczanieOdleglosci(gameObject.transform.position, walka.obecnaJednostka.transform.position) > 0.25f)
        {
            if (walka)
            {
                walka.znalezione = true;                    
            }
            else
            {                    
                walka = FindObjectOfType<ManadzerWalki>();
            }

            // Same side when both numbers are below 5 or both above 4; an ally sets zasieg to 1
            // for the later search.
            if((collision.GetComponent<OddziałJednostek>().numerWWalce < 5 && numerecek < 5)
                || (collision.GetComponent<OddziałJednostek>().numerWWalce > 4 && numerecek > 4))
            {
                enemy = false;
                zasieg = 1;
            }
            else
            {
                enemy = true;
            }

            // Another unit stops the probe beside that unit's tile and is kept as przeciwnik;
            // touching the current unit itself resumes movement.
            if (collision.gameObject != walka.obecnaJednostka.gameObject)
            {                    
                gameObject.transform.position = szukanieNajblizszej(collision.GetComponent<OddziałJednostek>().obecnaKratka.transform.position);
                movement = false;
                przeciwnik = collision.gameObject;
                licznik = 0.25f;
                triger = true;
            }
            else
            {
                movement = true;
            }
        }

        if (collision.tag == "KratkaWalki")
        {
            znalezionaKratka = collision.GetComponent<KratkaWalki>();
        }
    }

    /// <summary>
    /// Planar distance ignoring z, e.g. (0,0,5) to (3,4,0) gives 5.
    /// </summary>
    public float obliczanieOdleglosci(Vector3 start, Vector3 meta)
    {
        Vector3 dystans;
        dystans.x = start.x - meta.x;
        dystans.y = start.y - meta.y;
        dystans.z = 0;
        return dystans.magnitude;
    }

    public Vector3 szukanieNajblizszej(Vector3 skad)
    {
        bool wolna;
        Vector3 sprawdzanyPunkt;
        // Starting from skad means a candidate must beat skad's own distance; if none does, skad
        // is returned and X and Y keep their previous values.
        Vector3 wynik = skad;
        sprawdzanyPunkt = walka.obecnaJednostka.gameObject.transform.position;

        for (int k = -zasieg; k < zasieg + 1; k++)
        {
            for (int x = -zasieg; x < zasieg + 1; x++)
            {
                sprawdzanyPunkt = new Vector3(skad.x + k, skad.y + x, 0);
                wolna = true;

                // A point is rejected when otoczeniePunktu matches it with any unit of either
                // army, or it lies over the probe's speed plus 0.5 from the unit; armiaBroniaca is
                // read with the attackers' length, so it must be at least as long.
                for (int b = 0; b < walka.armiaAtakujaca.Length; b++)
                {
                    if(walka.otoczeniePunktu(sprawdzanyPunkt, walka.armiaAtakujaca[b].transform.position) || obliczanieOdleglosci(sprawdzanyPunkt, walka.obecnaJednostka.gameObject.transform.position) > speed + 0.5f)
                    {
                        wolna = false;
                    }

                    if (walka.otoczeniePunktu(sprawdzanyPunkt, walka.armiaBroniaca[b].transform.position))
                    {
                        wolna = false;
                    }
                }
                // Melee types take the free point nearest the unit for which otoczeniePunktu
                // against the probe's position is false; ranged types take the farthest.
                if (!walka.obecnaJednostka.typ.strzelec[walka.obecnaJednostka.frakcja])
                {
                    if (wolna && obliczanieOdleglosci(sprawdzanyPunkt, walka.obecnaJednostka.gameObject.transform.position) < obliczanieOdleglosci(wynik, walka.obecnaJednostka.gameObject.transform.position)
                && !walka.otoczeniePunktu(sprawdzanyPunkt, gameObject.transform.position))
                    {
                        wynik = sprawdzanyPunkt;
                        X = k;
                        Y = x;
                    }
                }
                else if (walka.obecnaJednostka.typ.strzelec[walka.obecnaJednostka.frakcja])
                {
                    if (wolna && obliczanieOdleglosci(sprawdzanyPunkt, walka.obecnaJednostka.gameObject.transform.position) > obliczanieOdleglosci(wynik, walka.obecnaJednostka.gameObject.transform.position))
                    {
                        wynik = sprawdzanyPunkt;
                        X = k;
                        Y = x;
                    }
                }
            }
        }
        return wynik;
    }

    public void rozpoczecieRuchu()
    {
        // An empty tile within the unit's speed plus 0.5 is clicked and the probe switched off;
        // otherwise both flags are set, so Update pulls the probe back first.
        if (znalezionaKratka.statusKratki == "Pusta" && obliczanieOdleglosci(znalezionaKratka.transform.position, walka.obecnaJednostka.transform.position) < walka.obecnaJednostka.typ.predkosc[walka.obecnaJednostka.frakcja] + 0.5f)
        {
            znalezionaKratka.klikniecie();
            gameObject.SetActive(false);
        }
        else
        {
            movement = true;
            reverseMovement = true;
        } 
        licznik = 0.1f;
    }
}
