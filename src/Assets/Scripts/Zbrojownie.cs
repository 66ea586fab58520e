/*
 * An armory on the adventure map that a player captures and then uses to buy lasting unit stat
 * upgrades. Clicking it while in "Interakcja" range, with no guard or a dead guard, gives it to
 * the current player and recolours its frame; clicking it as owner opens the panel. Each of the
 * seven upgrade buttons calls ulepsz with its own index. ulepsz pays koszt from the resource named
 * in rodajZasobu, then adds iloscUpg to the stat named in rodzajUpg for unit level poziom and this
 * frakcja. The parallel arrays are all read at that same index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zbrojownie : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    public int numerPosiadacza;
    public bool wZasiegu;
    public SpriteRenderer ramka;
    public bool brakStraznika;
    public NeutralArmii mojStraznik;
    public GameObject panel;
    public Button krzyzyk;
    public Button[] ulepszenia;
    public string[] rodajZasobu;
    public int[] koszt;
    public string[] rodzajUpg;
    public int[] iloscUpg;
    public int[] poziom;
    public int frakcja;
    // Start is called before the first frame update
    void Start()
    {
        // Start sets the owner to 99; until capture, the owner check in OnMouseDown passes only if
        // aktualnyGracz is 99.
        numerPosiadacza = 99;
        // Each lambda captures a literal index, so button k calls ulepsz(k); ulepszenia needs at
        // least seven entries.
        ulepszenia[0].onClick.AddListener(() => ulepsz(0));
        ulepszenia[1].onClick.AddListener(() => ulepsz(1));
        ulepszenia[2].onClick.AddListener(() => ulepsz(2));
        ulepszenia[3].onClick.AddListener(() => ulepsz(3));
        ulepszenia[4].onClick.AddListener(() => ulepsz(4));
        ulepszenia[5].onClick.AddListener(() => ulepsz(5));
        ulepszenia[6].onClick.AddListener(() => ulepsz(6));
        krzyzyk.onClick.AddListener(zamknij);
    }

    // Update is called once per frame
    void Update()
    {
        if(manadzerTury == null)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
            // The panel is registered with movMan once, on the first frame the manager is found.
            manadzerTury.movMan.dodajUI(panel);
        }
    }
    private void OnMouseDown()
    {
        // The owner check runs before the capture, so the click that captures the armory does not
        // open the panel; the next click does.
        if (numerPosiadacza == manadzerTury.aktualnyGracz)
        {
            panel.gameObject.SetActive(true);
            // ujawnienieInterfejsów is called after the panel opens here and again in zamknij
            // after it closes.
            manadzerTury.movMan.ujawnienieInterfejsów();
        }
        if (wZasiegu) //chyba chodzi o stanie blisko gracza
        {
            if (brakStraznika)
            {
                numerPosiadacza = manadzerTury.aktualnyGracz; //przejmuję pod swoje panowanie
                ramka.color = manadzerTury.gracze[numerPosiadacza].kolorGracza; //zmieniam kolorek na mój kolor
            }
            else if (mojStraznik.zyje == false)
            {
                numerPosiadacza = manadzerTury.aktualnyGracz; //przejmuję pod swoje panowanie
                ramka.color = manadzerTury.gracze[numerPosiadacza].kolorGracza; //zmieniam kolorek na mój kolor
            }
        }
        

    }
    public void zamknij()
    {
        panel.gameObject.SetActive(false);
        manadzerTury.movMan.ujawnienieInterfejsów();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }
        if(collision.tag == "Teren")
        {
            // Terrain overlapping the armory is removed so its spot stays clear.
            Destroy(collision.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        }
    }
    /// <summary>
    /// ulepsz indexes players by numerPosiadacza, so a click pays from and upgrades the owner,
    /// whoever aktualnyGracz is.
    /// </summary>
    public void ulepsz(int numer)
    {
        // This stays false when stock is short or rodajZasobu is none of Drewno, Zelazo, Krysztaly
        // or Jasnostal; in that case no stat changes.
        bool czyMożna = false;
        if (rodajZasobu[numer] == "Drewno")
        {
            // Payment happens inside the check. For example, koszt 5 with 7 wood leaves 2 and sets
            // czyMożna; with 4 wood nothing is taken.
            if (manadzerTury.gracze[numerPosiadacza].drewno >= koszt[numer])
            {
                manadzerTury.gracze[numerPosiadacza].drewno -= koszt[numer];
                czyMożna = true;
            }
        }
        else if (rodajZasobu[numer] == "Zelazo")
        {
            if (manadzerTury.gracze[numerPosiadacza].zelazo >= koszt[numer])
            {
                manadzerTury.gracze[numerPosiadacza].zelazo -= koszt[numer];
                czyMożna = true;
            }
        }
        else if (rodajZasobu[numer] == "Krysztaly")
        {
            if (manadzerTury.gracze[numerPosiadacza].krysztaly >= koszt[numer])
            {
                manadzerTury.gracze[numerPosiadacza].krysztaly -= koszt[numer];
                czyMożna = true;
            }
        }
        else if (rodajZasobu[numer] == "Jasnostal")
        {
            if (manadzerTury.gracze[numerPosiadacza].jasnostal >= koszt[numer])
            {
                manadzerTury.gracze[numerPosiadacza].jasnostal -= koszt[numer];
                czyMożna = true;
            }
        }
        if (czyMożna)
        {
            if (rodzajUpg[numer] == "Atak")
            {
                // This edits the owner's typy table entry at level poziom[numer] and column
                // frakcja rather than any single army.
                manadzerTury.gracze[numerPosiadacza].typy.typyJednostek[poziom[numer]].atak[frakcja] += iloscUpg[numer];
            }
            else if (rodzajUpg[numer] == "Obrona")
            {
                manadzerTury.gracze[numerPosiadacza].typy.typyJednostek[poziom[numer]].obrona[frakcja] += iloscUpg[numer];
            }
            else if (rodzajUpg[numer] == "Inicjatywa")
            {
                manadzerTury.gracze[numerPosiadacza].typy.typyJednostek[poziom[numer]].inicjatywa[frakcja] += iloscUpg[numer];
            }
            else if (rodzajUpg[numer] == "Predkosc")
            {
                manadzerTury.gracze[numerPosiadacza].typy.typyJednostek[poziom[numer]].predkosc[frakcja] += iloscUpg[numer];
            }
            else if (rodzajUpg[numer] == "Obrazenia")
            {
                // Obrazenia raises minimum and maximum damage by the same amount, keeping the
                // spread. For example, 2–4 with iloscUpg 1 becomes 3–5.
                manadzerTury.gracze[numerPosiadacza].typy.typyJednostek[poziom[numer]].obrazeniaMin[frakcja] += iloscUpg[numer];
                manadzerTury.gracze[numerPosiadacza].typy.typyJednostek[poziom[numer]].obrazeniaMaks[frakcja] += iloscUpg[numer];
            }
            else if (rodzajUpg[numer] == "Zycie")
            {
                manadzerTury.gracze[numerPosiadacza].typy.typyJednostek[poziom[numer]].zycie[frakcja] += iloscUpg[numer];
            }
            else if (rodzajUpg[numer] == "Szczescie")
            {
                manadzerTury.gracze[numerPosiadacza].typy.typyJednostek[poziom[numer]].kryt[frakcja] += iloscUpg[numer];
            }
        }
    }

}
