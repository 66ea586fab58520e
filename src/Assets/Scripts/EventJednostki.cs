/*
 * Handles a map event guarded by a neutral army. When a player army stops inside its trigger, a
 * panel offers three deals: extra units, gold, or resources plus experience. Each deal reshapes
 * the guard's units and then forces a battle. After the guard dies, the event takes the current
 * player's colour and unlocks a unit building in that player's capital. tylkoRaz1 keeps the panel
 * or attack from repeating until the met army goes inactive.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class EventJednostki : MonoBehaviour
{
    public bool wZasiegu;
    public TurnAndGame manadzerTury;
    public GameObject panelEventu;
    public SpriteRenderer ramka;
    public NeutralArmii przeciwnik;
    public Button[] opcje;
    public int poziomJednostka;
    public int frakcja;
    public int ilosc;
    public string zasob;
    public int iloscZasobu;
    public int iloscXpa;
    public int iloscPiniedzy;
    public bool juzDano;
    public int która;
    private Armia spotkany;
    GameObject[] poprzedniInterfejs;
    public bool tylkoRaz;
    public bool tylkoRaz1;

    // Start is called before the first frame update
    void Start()
    {
        // Button order matters: index 0 gives units, 1 gold, 2 resources.
        opcje[0].onClick.AddListener(jednostkiOpcja);
        opcje[1].onClick.AddListener(hajsyOpcja);
        opcje[2].onClick.AddListener(zasobyOpcja);
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();

            // Grows the movement manager's interface array by one, copying the old entries and
            // appending panelEventu last. This runs only in the frame the turn manager is first
            // found, so the panel is added once.
            poprzedniInterfejs = manadzerTury.movMan.interfejs;
            manadzerTury.movMan.interfejs = new GameObject[manadzerTury.movMan.interfejs.Length +  1];

            for (int i = 0; i < manadzerTury.movMan.interfejs.Length-1; i++)
            {
                manadzerTury.movMan.interfejs[i] = poprzedniInterfejs[i];
            }

            manadzerTury.movMan.interfejs[manadzerTury.movMan.interfejs.Length-1] = panelEventu;
        }
        if (!przeciwnik.zyje && !tylkoRaz)
        {tylkoRaz = true;
        ramka.color = manadzerTury.gracze[manadzerTury.aktualnyGracz].kolorGracza;
        // The building slot is 1 + poziomJednostka, but the stats flag uses poziomJednostka - 1.
        // With poziomJednostka 2 that is slot 3 and flag 1, so poziomJednostka must be at least 1.
        manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.doZbudowania[1+poziomJednostka].zbudowane = true;
        manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.doZbudowania[1+poziomJednostka].licznikRazy = 1;
        manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.statsy.jednostka[poziomJednostka-1] = true;}
        // When the met army stops being active, tylkoRaz1 is cleared so a later arrival can
        // trigger the event again.
        if (spotkany && !spotkany.aktywnosc)
        {tylkoRaz1 = false;
            spotkany = null;}
        // Reacts only once the current army has stopped moving, so nothing opens mid-path.
        if (wZasiegu && !manadzerTury.movMan.aktualnaArmia.isMoving && !tylkoRaz1)
        {
            if (!juzDano)
            {tylkoRaz1 = true;
                panelEventu.gameObject.SetActive(true);
                manadzerTury.movMan.ujawnienieInterfejsów();
            }
            else
            {
                // After a deal has been chosen, a return visit skips the panel and attacks
                // directly.
                tylkoRaz1 = true;
                zaatakuj();
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collision) 
    {
        if (!tylkoRaz && collision.tag == "Armia")
        {
            wZasiegu = true;
            spotkany = collision.GetComponent<Armia>();
        }    
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Armia")
        {
            wZasiegu = false;
        } 
    }

    public void jednostkiOpcja()
    {
        juzDano = true;
        panelEventu.gameObject.SetActive(false);
        spotkany.dodajJednostke(poziomJednostka, ilosc, frakcja);
        przeciwnik.armiaWZasiegu = spotkany;
        przeciwnik.wZasiegu = true;
        // Every option ends with the same sequence. It points the guard at the met army and marks
        // it in range, then calls klikniecie, doBoju and the battle button's przycisk to open the
        // fight.
        przeciwnik.klikniecie();
        przeciwnik.doBoju();
        przeciwnik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
    }
    public void hajsyOpcja()
    {
        która = 0;
        juzDano = true;
        panelEventu.gameObject.SetActive(false);
        // Empties every guard slot, then refills only slot 2 with half the offer plus one: ilosc 9
        // gives 9/2+1 = 5 units.
        for (int i = 0; i < przeciwnik.jednostkiNeutralne.Length; i++)
        {
            przeciwnik.jednostkiNeutralne[i].poziomJednostki = 0;
            przeciwnik.jednostkiNeutralne[i].liczebność = 0;
        }
        przeciwnik.jednostkiNeutralne[2].poziomJednostki = poziomJednostka;
        przeciwnik.jednostkiNeutralne[2].liczebność = ilosc/2+1;
        przeciwnik.jednostkiNeutralne[2].frakcja = frakcja;
        manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto += iloscPiniedzy;
        przeciwnik.armiaWZasiegu = spotkany;
        przeciwnik.wZasiegu = true;
        przeciwnik.klikniecie();
        przeciwnik.doBoju();
        przeciwnik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
    }
    public void zasobyOpcja()
    {
        która = 1;
        juzDano = true;
        panelEventu.gameObject.SetActive(false);
        for (int i = 0; i < przeciwnik.jednostkiNeutralne.Length; i++)
        {
            // Adds the offered units to the first empty guard slot only; if none is empty, the
            // guard is unchanged.
            if (przeciwnik.jednostkiNeutralne[i].poziomJednostki == 0)
            {
                przeciwnik.jednostkiNeutralne[i].poziomJednostki = poziomJednostka;
                przeciwnik.jednostkiNeutralne[i].liczebność = ilosc;
                przeciwnik.jednostkiNeutralne[i].frakcja = frakcja;
                break;
            }
        }
        manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.xpGain(iloscXpa);
        if (zasob == "Drewno")
            manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno += iloscZasobu;
        else if (zasob == "Zelazo")
            manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo += iloscZasobu;
        else if (zasob == "Krysztaly")
            manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly += iloscZasobu;
        else if (zasob == "Jasnostal")
            manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal += iloscZasobu;
        przeciwnik.armiaWZasiegu = spotkany;
        przeciwnik.wZasiegu = true;
        przeciwnik.klikniecie();
        przeciwnik.doBoju();
        przeciwnik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
    }
    public void zaatakuj()
    {
        która = 2;
        przeciwnik.armiaWZasiegu = spotkany;
        przeciwnik.wZasiegu = true;
        przeciwnik.klikniecie();
        przeciwnik.doBoju();
        przeciwnik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
    }
}
