/*
 * Describes one special unit and writes it into a shared unit type table. On the first frame that
 * has no turn manager, it finds the manager and copies every stat into row poziom, column frakcja.
 * The target is the player table tpy, or the neutral table neutrale when neutral is set. A heroic
 * unit first adds bonuses from player 0's hero to its own fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnikalnaJednostka : MonoBehaviour
{
    /// <summary>
    /// Row of typyJednostek to overwrite.
    /// </summary>
    public int poziom;
    /// <summary>
    /// Column, inside every stat array of that row, to overwrite.
    /// </summary>
    public int frakcja;
    /// <summary>
    /// bohaterska adds hero bonuses before the copy; neutral chooses the neutral table.
    /// </summary>
    public bool bohaterska, neutral;
    [Header("Statystytyki Jednostki")]
    public string nazwa;
    /// <summary>
    /// Base stats. For heroic units these fields are changed in place by the hero bonuses.
    /// </summary>
    public int atak, obrona, predkosc, inicjatywa, obrazeniaMin, obrazeniaMaks, kryt,zycie, koszt, zaopatrzenie, zasieg;
    public string opis;
    public bool lekka, ciezka, strzelec;
    public int bonusPrzeciwkoLekkim, bonusPrzeciwkoCiezkim, bonusPrzeciwkoStrzelcom;
    public Sprite portret;

    public bool customModel;
    public int numerModelu;
    public bool tarczaStartowa;

    public TurnAndGame turnManadzer;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The block runs only while turnManadzer is null. If the reference is lost later, it runs
        // again and heroic bonuses are added a second time.
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();

            // Always uses player 0's hero. Example: hero atak 2, obrona 1, zarzadzanie 3 and
            // inteligencja 4 give +10 attack, +5 defence, +45 life and +12 to both damage bounds.
            if (bohaterska)
            {
                atak += 5 * turnManadzer.gracze[0].mojBohater.atak;
                obrona += 5 * turnManadzer.gracze[0].mojBohater.obrona;
                zycie += 15 * turnManadzer.gracze[0].mojBohater.zarzadzanie;
                obrazeniaMin += 3 * turnManadzer.gracze[0].mojBohater.inteligencja;
                obrazeniaMaks += 3 * turnManadzer.gracze[0].mojBohater.inteligencja;
            }

            // Overwrites the whole column entry, including the name, portrait and model settings.
            // Every array in the row needs more than frakcja entries.
            if (!neutral)
            {
                turnManadzer.tpy.typyJednostek[poziom].nazwa[frakcja] = nazwa;
                turnManadzer.tpy.typyJednostek[poziom].atak[frakcja] = atak;
                turnManadzer.tpy.typyJednostek[poziom].obrona[frakcja] = obrona;
                turnManadzer.tpy.typyJednostek[poziom].predkosc[frakcja] = predkosc;
                turnManadzer.tpy.typyJednostek[poziom].inicjatywa[frakcja] = inicjatywa;
                turnManadzer.tpy.typyJednostek[poziom].obrazeniaMin[frakcja] = obrazeniaMin;
                turnManadzer.tpy.typyJednostek[poziom].obrazeniaMaks[frakcja] = obrazeniaMaks;
                turnManadzer.tpy.typyJednostek[poziom].kryt[frakcja] = kryt;
                turnManadzer.tpy.typyJednostek[poziom].zycie[frakcja] = zycie;
                turnManadzer.tpy.typyJednostek[poziom].koszt[frakcja] = koszt;
                turnManadzer.tpy.typyJednostek[poziom].zaopatrzenie[frakcja] = zaopatrzenie;
                turnManadzer.tpy.typyJednostek[poziom].zasieg[frakcja] = zasieg;
                turnManadzer.tpy.typyJednostek[poziom].opis[frakcja] = opis;
                turnManadzer.tpy.typyJednostek[poziom].lekka[frakcja] = lekka;
                turnManadzer.tpy.typyJednostek[poziom].ciezka[frakcja] = ciezka;
                turnManadzer.tpy.typyJednostek[poziom].strzelec[frakcja] = strzelec;
                turnManadzer.tpy.typyJednostek[poziom].bonusPrzeciwkoLekkim[frakcja] = bonusPrzeciwkoLekkim;
                turnManadzer.tpy.typyJednostek[poziom].bonusPrzeciwkoCiezkim[frakcja] = bonusPrzeciwkoCiezkim;
                turnManadzer.tpy.typyJednostek[poziom].bonusPrzeciwkoStrzelcom[frakcja] = bonusPrzeciwkoStrzelcom;
                turnManadzer.tpy.typyJednostek[poziom].portret[frakcja] = portret;

                turnManadzer.tpy.typyJednostek[poziom].custom[frakcja] = customModel;
                turnManadzer.tpy.typyJednostek[poziom].customN[frakcja] = numerModelu;

                turnManadzer.tpy.typyJednostek[poziom].tarczaNaStart[frakcja] = tarczaStartowa;
            }else
            {
                turnManadzer.neutrale.typyJednostek[poziom].nazwa[frakcja] = nazwa;
                turnManadzer.neutrale.typyJednostek[poziom].atak[frakcja] = atak;
                turnManadzer.neutrale.typyJednostek[poziom].obrona[frakcja] = obrona;
                turnManadzer.neutrale.typyJednostek[poziom].predkosc[frakcja] = predkosc;
                turnManadzer.neutrale.typyJednostek[poziom].inicjatywa[frakcja] = inicjatywa;
                turnManadzer.neutrale.typyJednostek[poziom].obrazeniaMin[frakcja] = obrazeniaMin;
                turnManadzer.neutrale.typyJednostek[poziom].obrazeniaMaks[frakcja] = obrazeniaMaks;
                turnManadzer.neutrale.typyJednostek[poziom].kryt[frakcja] = kryt;
                turnManadzer.neutrale.typyJednostek[poziom].zycie[frakcja] = zycie;
                turnManadzer.neutrale.typyJednostek[poziom].koszt[frakcja] = koszt;
                turnManadzer.neutrale.typyJednostek[poziom].zaopatrzenie[frakcja] = zaopatrzenie;
                turnManadzer.neutrale.typyJednostek[poziom].zasieg[frakcja] = zasieg;
                turnManadzer.neutrale.typyJednostek[poziom].opis[frakcja] = opis;
                turnManadzer.neutrale.typyJednostek[poziom].lekka[frakcja] = lekka;
                turnManadzer.neutrale.typyJednostek[poziom].ciezka[frakcja] = ciezka;
                turnManadzer.neutrale.typyJednostek[poziom].strzelec[frakcja] = strzelec;
                turnManadzer.neutrale.typyJednostek[poziom].bonusPrzeciwkoLekkim[frakcja] = bonusPrzeciwkoLekkim;
                turnManadzer.neutrale.typyJednostek[poziom].bonusPrzeciwkoCiezkim[frakcja] = bonusPrzeciwkoCiezkim;
                turnManadzer.neutrale.typyJednostek[poziom].bonusPrzeciwkoStrzelcom[frakcja] = bonusPrzeciwkoStrzelcom;
                turnManadzer.neutrale.typyJednostek[poziom].portret[frakcja] = portret;

                turnManadzer.neutrale.typyJednostek[poziom].custom[frakcja] = customModel;
                turnManadzer.neutrale.typyJednostek[poziom].customN[frakcja] = numerModelu;

                turnManadzer.neutrale.typyJednostek[poziom].tarczaNaStart[frakcja] = tarczaStartowa;

            }
        }
    }
}
