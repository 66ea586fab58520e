/*
 * Drives a bot's economy from a fixed build order. For the current BuildElement it reads the costs
 * from the player's capital and checks all five resources against them. When they suffice, it
 * presses the capital's selection and build buttons as a player would, then advances to the next
 * element. It also records per-resource shortfalls, which MainUnit uses to choose wanted
 * resources, and buys units through the capital's plus and buy buttons.
 */
using UnityEngine;

public class EcoUnit : MonoBehaviour
{
    public MainUnit main;
    /// <summary>
    /// Walked from obecnyElement upward; each element is consumed once and never revisited.
    /// </summary>
    public BuildElement[] buildOrder;
    public int obecnyElement;
    public int dostepneZaopatrzenie;
    public int[] złoto;
    public int[] drewno;
    public int[] zelazo;
    public int[] jasnostal;
    public int[] krysztaly;
    public BudynkiZeStolicy temp;
    // Start is called before the first frame update
    void Start()
    {
        // Each cost array uses slot 0 for the current element's cost and slot 2 for the shortfall
        // against the player's stock.
        złoto = new int[3];
        drewno = new int[3];
        zelazo = new int[3];
        jasnostal = new int[3];
        krysztaly = new int[3];
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void czytanieOrderu()
    {
        // Past the end of the build order nothing is read, so slot 0 keeps the last costs stored.
        if (obecnyElement < buildOrder.Length)
        {
            if (buildOrder[obecnyElement].budynek)
            {
                // Element 7's gold, wood and iron costs are indexed by licznikRazy, so they change
                // with how many times it has been built. Other buildings are indexed by the bot's
                // faction.
                if (buildOrder[obecnyElement].numer == 7)
                {
                    temp = main.manadzerTury.gracze[main.numerGracza].stolicaGracza.doZbudowania[buildOrder[obecnyElement].numer];
                    złoto[0] = temp.kosztZloto[temp.licznikRazy];
                    drewno[0] = temp.kosztDrewno[temp.licznikRazy];
                    zelazo[0] = temp.kosztZelazo[temp.licznikRazy];
                    jasnostal[0] = temp.kosztJasnostal;
                    krysztaly[0] = temp.kosztKrysztaly;
                }
                else
                {
                    temp = main.manadzerTury.gracze[main.numerGracza].stolicaGracza.doZbudowania[buildOrder[obecnyElement].numer];
                    złoto[0] = temp.kosztZloto[main.frakcja];
                    drewno[0] = temp.kosztDrewno[main.frakcja];
                    zelazo[0] = temp.kosztZelazo[main.frakcja];
                    jasnostal[0] = temp.kosztJasnostal;
                    krysztaly[0] = temp.kosztKrysztaly;
                }
            }
            else if (buildOrder[obecnyElement].upgrade)
            {
                // Upgrade costs grow with the current level L: gold is 1000×(L+1) and each other
                // resource 3×(L+1). So level 2 costs 3000 gold and 9 of each other resource.
                złoto[0] = 1000 * (main.manadzerTury.gracze[main.numerGracza].stolicaGracza.statsy.ulepszenie[buildOrder[obecnyElement].numer] + 1);
                drewno[0] = 3 * (main.manadzerTury.gracze[main.numerGracza].stolicaGracza.statsy.ulepszenie[buildOrder[obecnyElement].numer] + 1);
                zelazo[0] = 3 * (main.manadzerTury.gracze[main.numerGracza].stolicaGracza.statsy.ulepszenie[buildOrder[obecnyElement].numer] + 1);
                jasnostal[0] = 3 * (main.manadzerTury.gracze[main.numerGracza].stolicaGracza.statsy.ulepszenie[buildOrder[obecnyElement].numer] + 1);
                krysztaly[0] = 3 * (main.manadzerTury.gracze[main.numerGracza].stolicaGracza.statsy.ulepszenie[buildOrder[obecnyElement].numer] + 1);
            }
        }
    }

    /// <summary>
    /// Refreshes the player's supply figures before reading them, then returns the free supply: a
    /// maximum of 40 with 32 used gives 8.
    /// </summary>
    private int sprawdzanieZaopatrzenia()
    {
        main.manadzerTury.gracze[main.numerGracza].sprawdzanieZaopatrzenia();
        return main.manadzerTury.gracze[main.numerGracza].maksymalneZaopatrzenie - main.manadzerTury.gracze[main.numerGracza].zaopatrzenie;
    }

    public void zbuduj()
    {
        // Only building elements advance here, so an element that is not a building halts the
        // order at that point.
        if (obecnyElement < buildOrder.Length && buildOrder[obecnyElement].budynek)
        {
            czytanieOrderu();
            // The order waits on this element until all five resources suffice. Nothing is
            // subtracted here; spending is left to the capital's buttons.
            if (main.manadzerTury.gracze[main.numerGracza].złoto >= złoto[0] && main.manadzerTury.gracze[main.numerGracza].drewno >= drewno[0] && main.manadzerTury.gracze[main.numerGracza].zelazo >= zelazo[0] && main.manadzerTury.gracze[main.numerGracza].krysztaly >= krysztaly[0] && main.manadzerTury.gracze[main.numerGracza].jasnostal >= jasnostal[0])
            {
                // The building is chosen with its own button before przyciskBudowanie is pressed.
                klikaczu(buildOrder[obecnyElement].numer);
                main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskBudowanie();
                obecnyElement++;
            }
        }
    }

    /// <summary>
    /// numer 0 to 6 each press one capital button; any other value, including 7, presses
    /// przyciskDochod.
    /// </summary>
    private void klikaczu(int numer)
    {
        if (numer == 0)
        {
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskTrade();
        }
        else if (numer == 1)
        {
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskUpgrade();
        }
        else if (numer == 2)
        {
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskJednostkaJeden();
        }
        else if (numer == 3)
        {
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskJednostkaDwa();
        }
        else if (numer == 4)
        {
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskJednostkaTrzy();
        }
        else if (numer == 5)
        {
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskZasoby();
        }
        else if (numer == 6)
        {
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskZaopatrzenie();
        }
        else
        {
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskDochod();
        }
    }

    /// <summary>
    /// Writes into slot 2 how much of each resource is still missing against the costs in slot 0,
    /// or 0 when enough is held: a cost of 1500 gold with 1000 held gives 500. After a successful
    /// zbuduj, slot 0 still holds the costs of the element just built.
    /// </summary>
    public void czegoBrakuje()
    {
        if (main.manadzerTury.gracze[main.numerGracza].złoto < złoto[0])
        {
            złoto[2] = złoto[0] - main.manadzerTury.gracze[main.numerGracza].złoto;
        }
        else
        {
            złoto[2] = 0;
        }
        if (main.manadzerTury.gracze[main.numerGracza].drewno < drewno[0])
        {
            drewno[2] = drewno[0] - main.manadzerTury.gracze[main.numerGracza].drewno;
        }
        else
        {
            drewno[2] = 0;
        }
        if (main.manadzerTury.gracze[main.numerGracza].zelazo < zelazo[0])
        {
            zelazo[2] = zelazo[0] - main.manadzerTury.gracze[main.numerGracza].zelazo;
        }
        else
        {
            zelazo[2] = 0;
        }
        if (main.manadzerTury.gracze[main.numerGracza].krysztaly < krysztaly[0])
        {
            krysztaly[2] = krysztaly[0] - main.manadzerTury.gracze[main.numerGracza].krysztaly;
        }
        else
        {
            krysztaly[2] = 0;
        }
        if (main.manadzerTury.gracze[main.numerGracza].jasnostal < jasnostal[0])
        {
            jasnostal[2] = jasnostal[0] - main.manadzerTury.gracze[main.numerGracza].jasnostal;
        }
        else
        {
            jasnostal[2] = 0;
        }
    }

    /// <summary>
    /// poziom 1 to 3 use unit slots 0 to 2. The plus button is pressed ilosc times, then that
    /// slot's buy button once, so an ilosc of 0 or less still presses buy. Any other poziom does
    /// nothing.
    /// </summary>
    public void kupJednostke(int poziom, int ilosc)
    {
        if (poziom == 1)
        {
            for (int i = 0; i < ilosc; i++)
            {
                main.manadzerTury.gracze[main.numerGracza].stolicaGracza.PrzyciskNaPlusJednostki0();
            }
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskKup(0);
        } else if ( poziom == 2)
        {
            for (int i = 0; i < ilosc; i++)
            {
                main.manadzerTury.gracze[main.numerGracza].stolicaGracza.PrzyciskNaPlusJednostki1();
            }
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskKup(1);
        }
        else if (poziom == 3)
        {
            for (int i = 0; i < ilosc; i++)
            {
                main.manadzerTury.gracze[main.numerGracza].stolicaGracza.PrzyciskNaPlusJednostki2();
            }
            main.manadzerTury.gracze[main.numerGracza].stolicaGracza.przyciskKup(2);
        }
    }
}
