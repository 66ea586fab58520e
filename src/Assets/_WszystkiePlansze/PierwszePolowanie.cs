/*
 * Drives a hunting level from the shared counter obj.licznik. While the counter is 0 the objective
 * asks the player to travel; after that, Sabrina's army is prepared once and the text shows hunt
 * progress. When the counter reaches 8, finale rebuilds Sabrina's army and the neutral
 * ostatniaWalka army, then starts the closing battle through ostatniaWalka's battle manager. On
 * every frame the game is lost if no unit in Sabrina's army has a positive level.
 */
using UnityEngine;

public class PierwszePolowanie : MonoBehaviour
{
    public LicznikDlaCelów obj;
    public Objetctives cele;
    public TurnAndGame turnManadzer;
    public Armia Sabrina;
    public OddziałJednostek jednostkaSabi;
    bool zyje;
    bool brakJelonków;
    public bool dodanie;
    public int poprzedniLicznik;
    public CelZnajdzka[] jelonki;
    public Dialog[] dialogiJelonkowe;
    public GameObject Jeziorko;
    public NeutralArmii ostatniaWalka;
    /// <summary>
    /// Set inside finale so the closing battle is built only once, although Update calls finale on
    /// every frame while the counter stays at 8.
    /// </summary>
    bool raz;
    // Start is called before the first frame update
    void Start()
    {
        poprzedniLicznik = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if(!cele)
        {
            cele = FindObjectOfType<Objetctives>();
        }
        else if(obj.licznik == 0)
        {
            cele.objectiveText.text = "Udaj się na miejsce spotkania wzdłuż drogi";
        }
        else
        {
            if(obj.licznik == 8)
            {
                finale();
            }
            // Runs once, on the first frame with a nonzero counter. Slot 1 becomes level 1 with 12
            // units, slot 2 becomes level 3 with 3 units, and every jelonki target gets snap set.
            if (dodanie == false)
            {
                Sabrina.jednostki[1].poziomJednostki = 1;
                Sabrina.jednostki[1].liczebność = 12;
                Sabrina.jednostki[1].frakcja = 0;
                Sabrina.jednostki[2].poziomJednostki = 3;
                Sabrina.jednostki[2].liczebność = 3;
                Sabrina.jednostki[2].frakcja = 0;
                for (int i = 0; i < jelonki.Length; i++)
                {
                    jelonki[i].snap = true;
                }
                dodanie = true;
            }
            // A dead final army forces the counter to 9, which also moves it off 8, so finale is
            // no longer entered.
            if (ostatniaWalka.zyje == false)
            {
                obj.licznik = 9;
            }
            // Shows the counter minus one out of five; for example, licznik 3 gives 2/5.
            cele.objectiveText.text = "Upoluj zwierzyne: " + (obj.licznik - 1) + "/5";
        }
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
            // The capital's numerek is set to 0 only on the frame the manager is found; finale
            // later sets it to 2.
            turnManadzer.wszystkieStolice[0].numerek = 0;
        }
        else
        {
            // These objects are hidden and the morale pinned on every frame, so anything elsewhere
            // that re-enables them or changes that morale is undone on the next frame.
            turnManadzer.wprowadzenie.gameObject.SetActive(false);
            turnManadzer.wszystkieStolice[0].gameObject.SetActive(false);
            turnManadzer.movMan.homeKey.gameObject.SetActive(false);
            turnManadzer.gracze[0].drzewka.gameObject.SetActive(false);
            turnManadzer.gracze[0].drzewka.ludzieDrzewo[0].morale = 5;
        }

        if(zyjemy())
        {
            zyje = true;
        }
        else
        {
            zyje = false;
        }
        if(zyje == false)
        {
            turnManadzer.przegrales();
        }
    }

    /// <summary>
    /// Returns true if any unit has poziomJednostki above 0. An empty array gives false, which
    /// Update treats as a loss.
    /// </summary>
    public bool zyjemy()
    {
        bool zyje = false;
        for(int i = 0; i < Sabrina.jednostki.Length; i++)
        {
            if(Sabrina.jednostki[i].poziomJednostki > 0)
            {
                zyje = true;
                
            }
        }
        return zyje;
    }

    public void finale()
    {
        if (obj.licznik > 4 && raz == false)
        {
            Jeziorko.gameObject.SetActive(true);
            raz = true;
            turnManadzer.wszystkieStolice[0].numerek = 2;
            // Every slot except 1 is emptied. Slot 1 becomes one level 3 unit of faction 2 whose
            // typ is typyJednostek[level - 1], here entry 2.
            for (int i = 0; i < Sabrina.jednostki.Length; i++)
            {
                if (i != 1)
                {
                    Sabrina.jednostki[i].poziomJednostki = 0;
                    Sabrina.jednostki[i].liczebność = 0;
                }
                else if (i == 1)
                {
                    Sabrina.jednostki[1].poziomJednostki = 3;
                    Sabrina.jednostki[1].liczebność = 1;
                    Sabrina.jednostki[1].frakcja = 2;
                    Sabrina.jednostki[1].typ = Sabrina.jednostki[1].typy.typyJednostek[Sabrina.jednostki[1].poziomJednostki - 1];
                    Sabrina.jednostki[i].obrot = true;
                }
            }
            // Must come after the loop, which zeroed slot 0: it brings slot 0 back as one level 1
            // unit using typ entry 0.
            Sabrina.jednostki[0].obrot = true;
            Sabrina.jednostki[0].poziomJednostki = 1;
            Sabrina.jednostki[0].liczebność = 1;
            Sabrina.jednostki[0].frakcja = 2;
            Sabrina.jednostki[0].typ = Sabrina.jednostki[0].typy.typyJednostek[Sabrina.jednostki[0].poziomJednostki - 1];
            // The neutral units become levels 1, 1 and 3 with counts 5, 5 and 2, with typ chosen
            // the same way as for the player units.
            ostatniaWalka.jednostkiNeutralne[0].poziomJednostki = 1;
            ostatniaWalka.jednostkiNeutralne[0].typ = ostatniaWalka.jednostkiNeutralne[0].typy.typyJednostek[ostatniaWalka.jednostkiNeutralne[0].poziomJednostki - 1];
            ostatniaWalka.jednostkiNeutralne[1].poziomJednostki = 1;
            ostatniaWalka.jednostkiNeutralne[1].typ = ostatniaWalka.jednostkiNeutralne[1].typy.typyJednostek[ostatniaWalka.jednostkiNeutralne[1].poziomJednostki - 1];
            ostatniaWalka.jednostkiNeutralne[2].poziomJednostki = 3;
            ostatniaWalka.jednostkiNeutralne[2].typ = ostatniaWalka.jednostkiNeutralne[2].typy.typyJednostek[ostatniaWalka.jednostkiNeutralne[2].poziomJednostki - 1];

            ostatniaWalka.jednostkiNeutralne[0].liczebność = 5;
            ostatniaWalka.jednostkiNeutralne[0].brakObrotu = true;
            ostatniaWalka.jednostkiNeutralne[1].liczebność = 5;
            ostatniaWalka.jednostkiNeutralne[1].brakObrotu = true;
            ostatniaWalka.jednostkiNeutralne[2].liczebność = 2;
            ostatniaWalka.jednostkiNeutralne[2].brakObrotu = true;
            ostatniaWalka.walki.ładowanie.gameObject.SetActive(true);

            if (turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaJest) //Jeżeli armia gracza jest obecnie w tej strefie
            {
                // The loop bound comes from the army in the capital zone, but the loop indexes
                // Sabrina's and the neutral units, so both need at least that many entries.
                // Attackers are numbered from 0 and defenders from 5; PrzejsciePolowe reacts only
                // to numbers below 5.
                for (int i = 0; i < turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.jednostki.Length; i++) //Dla każdej atakującej
                {
                    ostatniaWalka.walki.armiaBroniaca[i] = ostatniaWalka.jednostkiNeutralne[i];
                    ostatniaWalka.walki.armiaBroniaca[i].numerWWalce = i + 5;
                    ostatniaWalka.walki.armiaAtakujaca[i] = Sabrina.jednostki[i];
                    ostatniaWalka.walki.armiaAtakujaca[i].numerWWalce = i;
                    ostatniaWalka.manadzerTury.walka = true;
                }

            }
            ostatniaWalka.walki.odPrawejDoLewej = true;
            ostatniaWalka.walki.bruni = ostatniaWalka.gameObject;
            ostatniaWalka.walki.atakuje = Sabrina.gameObject;

            ostatniaWalka.muzyka.dzwiek(1);

            ostatniaWalka.walki.rozpoczecieWalki(ostatniaWalka.numerPola);
            ostatniaWalka.walki.miejsceWalki = ostatniaWalka.gameObject.transform;
            ostatniaWalka.panelSpotkania.SetActive(false);
        }
    }
}
