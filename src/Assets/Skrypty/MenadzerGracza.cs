/*
 * Keeps one player's stockpiles, armies, captured buildings and expansions, and pays out their
 * income when a turn ends. Start puts each army into the movement manager and puts this player
 * into the turn manager at slot numerGracza. Update looks up the capital, the trees, the choice
 * and start objects whenever they are missing, and turns the faction dropdown into a faction
 * string. When koniecTury is set, Update adds up income from buildings and expansions, applies it,
 * records it in the turn manager's totals and clears the flag. Every frame it also recomputes
 * supply use and renumbers armies, buildings and expansions. pierwszeLosowanie needs frakcja and
 * stolicaGracza set before it runs.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenadzerGracza : MonoBehaviour
{
    //Ustawienia startowe
    public int ileNaStart;
    /// <summary>
    /// Hero whose management stat scales the random bonus in zarzadzanie and whose experience is
    /// shown on the turn manager's label; when null, the label is skipped.
    /// </summary>
    public Bohater mojBohater;
    /// <summary>
    /// When true, pierwszeLosowanie does nothing: there is no capital vision, no starting army, no
    /// trees and no music change.
    /// </summary>
    public bool bezLosowania;
    /// <summary>
    /// When true, Update copies the faction index every frame and each turn's income into
    /// systemyBota.
    /// </summary>
    public bool Bot;
    public MainUnit systemyBota;
    /// <summary>
    /// Index into every per-player array used here: the turn manager's players, totals and
    /// capitals, each building's aktywnyDlaGracza, the faction dropdowns and the tree arrays.
    /// </summary>
    public int numerGracza;
    /// <summary>
    /// Base supply cap; each turn end resets maksymalneZaopatrzenie to this before expansion
    /// bonuses are added.
    /// </summary>
    public int zaopatrzenieStolicy;
    public bool neutral;
    /// <summary>
    /// Recomputed every frame by comparing numerGracza with the turn manager's aktualnyGracz.
    /// </summary>
    public bool mojaTura;
    //Podstawowe dane gracza
    public string frakcja;
    /// <summary>
    /// Set from outside; the next Update pays this turn's income once and then clears it.
    /// </summary>
    public bool koniecTury;
    public int złoto;
    public int krysztaly;
    public int jasnostal;
    public int zelazo;
    public int drewno;
    /// <summary>
    /// Supply currently used by active armies, overwritten by sprawdzanieZaopatrzenia.
    /// </summary>
    public int zaopatrzenie;
    /// <summary>
    /// Supply cap, rebuilt only at turn end from zaopatrzenieStolicy plus expansion bonuses.
    /// </summary>
    public int maksymalneZaopatrzenie;
    /// <summary>
    /// Gold income per turn: 500 from Start and from the turn-end reset when noBuild is false, plus
    /// expansions and capital bonuses.
    /// </summary>
    public int przyrostZloto;
    public int przyrostKrysztaly;
    public int przyrostJasnostal;
    public int przyrostZelazo;
    /// <summary>
    /// Material incomes start from zero at each turn end before buildings and expansions add to
    /// them.
    /// </summary>
    public int przyrostDrewno;
    //Elementy znajdujące się w Menadżerze Gracza
    public bool turaGracza;
    /// <summary>
    /// Array position becomes numerArmii; Start copies each entry into the movement manager at the
    /// same index, so that array must be at least as long.
    /// </summary>
    public Armia[] armieGracza;
    /// <summary>
    /// Map buildings; the array position is written into numerUGracza and is the numer taken by
    /// PrzejecieBudynku.
    /// </summary>
    public BudynkiNaMapie[] Budynki;
    /// <summary>
    /// Expansion town halls; the array position is written into numerUgracza and is the numer taken
    /// by Ekspansja.
    /// </summary>
    public Ratusz[] ekspansje;
    /// <summary>
    /// Found by player index in Update; its numerek picks the faction column of unit supply costs.
    /// </summary>
    public Stolica stolicaGracza;
    public Color kolorGracza;

    //Stolica
    private int supplyCheck;

    //Inne Elementy Gry
    public TurnAndGame manadzerTury;

    /// <summary>
    /// This object's own position, used as the starting position of every army and as the parking
    /// spot for inactive ones.
    /// </summary>
    public Vector3 pozycjaArmii;
   
    /// <summary>
    /// Supply budget for the starting army; pierwszeLosowanie spends it down.
    /// </summary>
    public int startowe;
    /// <summary>
    /// Scratch value holding the latest roll in pierwszeLosowanie.
    /// </summary>
    private int losowanie;
    /// <summary>
    /// Scratch value holding how many units of a tier the remaining budget can pay for.
    /// </summary>
    private int pomoc;

    //ściągnięcia
    public MovementManager movMan;
    public Wybory wybór;
    public Rozpoczecie start;
    public Typy typy;
    public Drzewka drzewka;

    //stan Magazynu
    public bool oddajZasoby;
    /// <summary>
    /// Deferred rewards built up by zasobyZJednostki; oddajZasoby marks that some are waiting.
    /// </summary>
    public int przyszleZłoto;
    public int przyszłeDrewno;
    public int przyszłeZelazo;
    
    //Ulepszenie Miasta
    public int kosztyUlepszenia;

    

    // Start is called before the first frame update
    void Start()
    {
        ///Ustawienia na sam start danego gracza
        //pozycja Armii
        pozycjaArmii = gameObject.transform.position;
        //Znajdywanie Menadżera Ruchu
        movMan = FindObjectOfType<MovementManager>();
        // Both arrays then refer to the same army at the same index, which lets the movement
        // manager and this player talk about an army by number.
        for (int a = 0; a < armieGracza.Length; a++)
        {
            movMan.armieGracza[a] = armieGracza[a];
        }
        //Znalezienie Menadżera Tury i przypisanie siebie do niej
        manadzerTury = FindObjectOfType<TurnAndGame>();
        // Registers this player at its own index; two players with the same numerGracza would
        // overwrite each other.
        manadzerTury.gracze[numerGracza] = GetComponent<MenadzerGracza>();
        //Startowy Przychód Złota
        przyrostZloto = 500;
        //Numery armii i ich startowe pozycje
        for (int a = 0; a < armieGracza.Length; a++)
        {
            // Update repeats this numbering every frame, so the number always matches the current
            // array position.
            armieGracza[a].numerArmii = a;
            armieGracza[a].pozycjaStartowa = pozycjaArmii;
        }
        
        // Also looked up again in Update whenever it is missing.
        drzewka = FindObjectOfType<Drzewka>();
        kosztyUlepszenia = 1000;
        
        // Keeps the full budget, because pierwszeLosowanie subtracts from startowe.
        ileNaStart = startowe;
    }

    // Update is called once per frame
    void Update()
    {
        //znajdowanie stolicy gracza, jeżeli jej nie ma
        if (!stolicaGracza)
        {
            // Retried every frame until the turn manager has a capital in this player's slot.
            stolicaGracza = manadzerTury.wszystkieStolice[numerGracza];
        }
        
        if (!drzewka)
        {
            drzewka = FindObjectOfType<Drzewka>();
        }
        if (!wybór)
        {
            wybór = FindObjectOfType<Wybory>();
        }
        if (!start)
        {
            start = FindObjectOfType<Rozpoczecie>();
        }

        //przypisanie frakcji graczowi
        if (start.wystartowano && !wybór.brakWyboruRasy)
        {
            // Dropdown value 0 gives Ludzie, 1 gives Mroczni and any other value gives Las. This
            // is reapplied every frame after the start, so the faction follows the dropdown.
            if (wybór.wyborFrakcji[numerGracza].value == 0)
            {
                frakcja = "Ludzie";
            }
            else if (wybór.wyborFrakcji[numerGracza].value == 1)
            {
                frakcja = "Mroczni";
            }
            else
            {
                frakcja = "Las";
            }
        }
        //Zarządzanie Złotymi Przychodami
        if (koniecTury)
        {
            //odkrywanie budynkow nie-stolicy
            for (int a = 0; a < Budynki.Length; a++)
            {
                // Only buildings this player holds get their snap flag set; snapBudynkow does the
                // same outside turn end.
                if (Budynki[a].aktywnyDlaGracza[numerGracza])
                {
                    Budynki[a].snap = true;
                }
            }
            // stolica zawsze daje za darmo 500 zlota oprócz konstrukcji stolicy
            if (!wybór.noBuild)
            {
                // Base capital gold; everything added later in this block stacks on top of it.
                przyrostZloto = 500;
            }

            //Maksymalne Zaopatrzenie z Miasta
            maksymalneZaopatrzenie = zaopatrzenieStolicy;

            //zarządzanie przychodami z budynków
            przyrostDrewno = 0;
            // Income for a resource is the sum of przychod times output over this player's
            // buildings of that name. For example, wood buildings with 2×1 and 1×3 give 5 wood.
            // Their czasTrwania counts down by one per turn and stops at 0.
            for (int a = 0; a < Budynki.Length; a++)
            {
                if (Budynki[a].nazwa == "Drewno" && Budynki[a].aktywnyDlaGracza[numerGracza])
                {
                    przyrostDrewno += Budynki[a].przychod * Budynki[a].output;
                    if (Budynki[a].czasTrwania > 0)
                    {
                        Budynki[a].czasTrwania--;
                    }
                }
            }

            // Same pattern for iron; each of the four loops scans the whole building list.
            przyrostZelazo = 0;
            for (int a = 0; a < Budynki.Length; a++)
            {
                if (Budynki[a].nazwa == "Zelazo" && Budynki[a].aktywnyDlaGracza[numerGracza])
                {
                    przyrostZelazo += Budynki[a].przychod * Budynki[a].output;
                    if (Budynki[a].czasTrwania > 0)
                    {
                        Budynki[a].czasTrwania--;
                    }
                }
            }

            przyrostKrysztaly = 0;
            for (int a = 0; a < Budynki.Length; a++)
            {
                if (Budynki[a].nazwa == "Krysztaly" && Budynki[a].aktywnyDlaGracza[numerGracza])
                {
                    przyrostKrysztaly += Budynki[a].przychod * Budynki[a].output;
                    if (Budynki[a].czasTrwania > 0)
                    {
                        Budynki[a].czasTrwania--;
                    }
                }
            }

            przyrostJasnostal = 0;
            for (int a = 0; a < Budynki.Length; a++)
            {
                if (Budynki[a].nazwa == "Jasnostal" && Budynki[a].aktywnyDlaGracza[numerGracza])
                {
                    przyrostJasnostal += Budynki[a].przychod * Budynki[a].output;
                    if (Budynki[a].czasTrwania > 0)
                    {
                        Budynki[a].czasTrwania--;
                    }
                }
            }

            //las - zmiana wartości ekosystemu
            if (frakcja == "Las")
            {
                // Baseline ecosystem cap for the Las faction; fully developed expansions below
                // raise it.
                drzewka.lasDrzewo[numerGracza].maxEkosystem = 10;
            }

            //ekspansje
            for (int a = 0; a < ekspansje.Length; a++)
            {
                // Each owned expansion has four tag slots. A gold slot gives 250, plus 125 if
                // lasDrzewo's asymilacja is above 0 and another 125 if it is above 1, so
                // asymilacja 2 gives 500 per slot. asymilacja is read whatever the faction.
                if (ekspansje[a].numerPosiadacza == numerGracza)
                {
                    ekspansje[a].snap = true;
                    // Flat 150 gold for an expansion in the trade network, on top of its slots.
                    if (ekspansje[a].siecHandlowa) przyrostZloto += 150; // the trade network's village
                    //cześć pierwsza
                    if (ekspansje[a].jedenTag == "Zloto")
                    {
                        przyrostZloto += 250;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja > 0)
                        {
                            przyrostZloto += 125;
                            if (drzewka.lasDrzewo[numerGracza].asymilacja > 1)
                            {
                                przyrostZloto += 125;
                            }
                        }
                    }
                    else if (ekspansje[a].jedenTag == "Zasoby")
                    {
                        // A resource tag in slot one gives 1 wood and 1 iron, doubled when
                        // asymilacja is above 1.
                        przyrostDrewno += 1;
                        przyrostZelazo += 1;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja > 1)
                        {
                            przyrostZelazo += 1;
                            przyrostDrewno += 1;
                        }
                    }
                    else if (ekspansje[a].jedenTag == "Zaopatrzenie")
                    {
                        // A supply tag adds 5 to the cap, and 2 more only when asymilacja is
                        // exactly 2.
                        maksymalneZaopatrzenie += 5;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja == 2)
                        {
                            maksymalneZaopatrzenie += 2;
                        }
                    }
                    //część druga
                    if (ekspansje[a].dwaTag == "Zloto")
                    {
                        przyrostZloto += 250;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja > 0)
                        {
                            przyrostZloto += 125;
                            if (drzewka.lasDrzewo[numerGracza].asymilacja > 1)
                            {
                                przyrostZloto += 125;
                            }
                        }
                    }
                    else if (ekspansje[a].dwaTag == "Zasoby")
                    {
                        przyrostDrewno += 1;
                        przyrostZelazo += 1;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja > 1)
                        {
                            przyrostZelazo += 1;
                            przyrostDrewno += 1;
                        }
                    }
                    else if (ekspansje[a].dwaTag == "Zaopatrzenie")
                    {
                        maksymalneZaopatrzenie += 5;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja == 2)
                        {
                            maksymalneZaopatrzenie += 2;
                        }
                    }
                    //część trzecia
                    if (ekspansje[a].trzyTag == "Zloto")
                    {
                        przyrostZloto += 250;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja > 0)
                        {
                            przyrostZloto += 125;
                            if (drzewka.lasDrzewo[numerGracza].asymilacja > 1)
                            {
                                przyrostZloto += 125;
                            }
                        }
                    }
                    else if (ekspansje[a].trzyTag == "Zasoby")
                    {
                        // In slot three the resource tag gives crystals instead of wood and iron.
                        przyrostKrysztaly += 1;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja > 1)
                        {
                            przyrostKrysztaly += 1;
                        }
                    }
                    else if (ekspansje[a].trzyTag == "Zaopatrzenie")
                    {
                        maksymalneZaopatrzenie += 5;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja == 2)
                        {
                            // Slots three and four give 3 extra supply at asymilacja 2, where
                            // slots one and two give 2.
                            maksymalneZaopatrzenie += 3;
                        }
                    }
                    //część czwarta
                    if (ekspansje[a].czteryTag == "Zloto")
                    {
                        przyrostZloto += 250;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja > 0)
                        {
                            przyrostZloto += 125;
                            if (drzewka.lasDrzewo[numerGracza].asymilacja > 1)
                            {
                                przyrostZloto += 125;
                            }
                        }
                    }
                    else if (ekspansje[a].czteryTag == "Zasoby")
                    {
                        // In slot four the resource tag gives brightsteel.
                        przyrostJasnostal += 1;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja > 1)
                        {
                            przyrostJasnostal += 1;
                        }
                    }
                    else if (ekspansje[a].czteryTag == "Zaopatrzenie")
                    {
                        maksymalneZaopatrzenie += 5;
                        if (drzewka.lasDrzewo[numerGracza].asymilacja == 2)
                        {
                            maksymalneZaopatrzenie += 3;
                        }
                    }
                    //las - ekosystem
                    if (frakcja == "Las" && drzewka.lasDrzewo[numerGracza].asymilacja == 3 && ekspansje[a].jedenTag != "Brak" && ekspansje[a].dwaTag != "Brak" && ekspansje[a].trzyTag != "Brak" && ekspansje[a].czteryTag != "Brak")
                    {
                        // With asymilacja 3, each Las expansion whose four slots are all not
                        // "Brak" raises the ecosystem cap by one; two such expansions give 12.
                        drzewka.lasDrzewo[numerGracza].maxEkosystem += 1;
                    }
                }
                sprawdzanieZaopatrzenia();
            }
            //Bonusy od bohaterów z obozowisk
            przyrostZloto += stolicaGracza.statsy.bonusZloto;
            // Capital stat bonuses are added after the expansions, so they count in the stockpile,
            // the totals and the bot data.
            przyrostDrewno += stolicaGracza.statsy.bonusDrewno;
            przyrostZelazo += stolicaGracza.statsy.bonusZelazo;
            //włamanie się na mroczny magazyn
            if (frakcja == "Mroczni" && drzewka.mroczniDrzewo[numerGracza].czasTrwaniaZuzycia > 0)
            {
                // The soul-use timer for the Mroczni faction drops by one per turn. At zero, the
                // spent soul returns to wartoscDuszy, the spent amount is cleared and raz is
                // reset.
                drzewka.mroczniDrzewo[numerGracza].czasTrwaniaZuzycia--;
                if (drzewka.mroczniDrzewo[numerGracza].czasTrwaniaZuzycia == 0)
                {
                    drzewka.mroczniDrzewo[numerGracza].wartoscDuszy += drzewka.mroczniDrzewo[numerGracza].zuzytaDusza;
                    drzewka.mroczniDrzewo[numerGracza].zuzytaDusza = 0;
                    drzewka.mroczniDrzewo[numerGracza].raz = false;
                }
            }

            //końcowe przychody i zarejestrowanie statystyki
            złoto += przyrostZloto;
            // Totals weigh gold by 1, wood and iron by 50, and brightsteel and crystals by 100.
            // For example, 500 gold and 2 wood add 600.
            manadzerTury.sumyZasobow[numerGracza] += przyrostZloto;
            drewno += przyrostDrewno;
            manadzerTury.sumyZasobow[numerGracza] += przyrostDrewno * 50;
            zelazo += przyrostZelazo;
            manadzerTury.sumyZasobow[numerGracza] += przyrostZelazo * 50;
            jasnostal += przyrostJasnostal;
            manadzerTury.sumyZasobow[numerGracza] += przyrostJasnostal * 100;
            krysztaly += przyrostKrysztaly;
            manadzerTury.sumyZasobow[numerGracza] += przyrostKrysztaly * 100;

            // Clearing the flag after the payout keeps income from being paid again on the next
            // frame.
            koniecTury = false;

            //bot - końcowe przekazanie przychodów
            if (Bot)
            {
                // The bot receives this turn's income in slot 1 of each eco array.
                systemyBota.eco.złoto[1] = przyrostZloto;
                systemyBota.eco.drewno[1] = przyrostDrewno;
                systemyBota.eco.zelazo[1] = przyrostZelazo;
                systemyBota.eco.jasnostal[1] = przyrostJasnostal;
                systemyBota.eco.krysztaly[1] = przyrostKrysztaly;
            }
        }
        //sprawdzanie czyja jest tura
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            mojaTura = true;
        }
        else
        {
            mojaTura = false;
        }
        // Supply use is refreshed every frame, so recruiting or deactivating an army shows at
        // once.
        sprawdzanieZaopatrzenia();
        //zarządzanie armiami, by odpowiednio się występowało
        for (int a = 0; a < armieGracza.Length; a++)
        {
            armieGracza[a].numerArmii = a;
            armieGracza[a].pozycjaStartowa = pozycjaArmii;
            // Tags each army's vision with its owner.
            armieGracza[a].wizja.numerGracza = numerGracza;
            
            //ukrywanie armii których nie ma na mapie
            if (!armieGracza[a].aktywnosc)
            {
                // An inactive army saves its current position in pozycjaPoczatkowa and then parks
                // at the player's position.
                armieGracza[a].pozycjaPoczatkowa = armieGracza[a].gameObject.transform.position;
                armieGracza[a].transform.position = pozycjaArmii;
            }
        }
        // zarządzanie przejęciem budynków
        for (int a = 0; a < Budynki.Length; a++)
        {
            // Renumbered every frame so each building knows its slot in this player's list.
            Budynki[a].numerUGracza = a;
        }
        //zarządzanie ekspansjami
        for (int a = 0; a < ekspansje.Length; a++)
        {
            ekspansje[a].numerUgracza = a;
        }
        // wyświetlany punkt doświadczenia i jego maksimum
        if (numerGracza == manadzerTury.aktualnyGracz && mojBohater)
        {
            // Shows experience and its bar maximum, such as "120/200", only for the current player
            // with a hero.
            manadzerTury.xpLiczba.text = mojBohater.doswiadczenie + "/" + mojBohater.xpbar.maxValue;
        }

        //zarządzanie botem
        if (Bot)
        {
            // Keeps the bot's player index and faction index (0, 1 or 2) in sync every frame.
            systemyBota.numerGracza = numerGracza;
            systemyBota.frakcja = sprawdzanieFrakcji();
        }
    }

    /// <summary>
    /// Marks the building at index numer as held by this player, which makes it count at turn end
    /// and in snapBudynkow, and turns on its vision for this player.
    /// </summary>
    public void PrzejecieBudynku(int numer)
    {
        Budynki[numer].aktywnyDlaGracza[numerGracza] = true;
        Budynki[numer].wizja.gameObject.SetActive(true);
        Budynki[numer].wizja.numerGracza = numerGracza;
    }

    /// <summary>
    /// Makes this player the expansion's owner, so its tags pay out at this player's turn end, and
    /// turns on its vision.
    /// </summary>
    public void Ekspansja(int numer)
    {
        ekspansje[numer].numerPosiadacza = numerGracza;
        ekspansje[numer].wizja.gameObject.SetActive(true);
        ekspansje[numer].wizja.numerGracza = numerGracza;
    }

    /// <summary>
    /// Supply use is the sum, over active armies and each unit slot, of unit count times that unit
    /// type's supply in the capital's faction column. For example, 10 units at 2 and 3 units at 4
    /// use 32. stolicaGracza must be set first.
    /// </summary>
    public void sprawdzanieZaopatrzenia()
    {
        supplyCheck = 0;
        for (int a = 0; a < armieGracza.Length; a++)
        {
            for (int b = 0; b < armieGracza[a].jednostki.Length; b++)
            {
                if (armieGracza[a].aktywnosc)
                {
                    supplyCheck += armieGracza[a].jednostki[b].liczebność * armieGracza[a].jednostki[b].typ.zaopatrzenie[stolicaGracza.numerek];
                }
            }
        }
        zaopatrzenie = supplyCheck;
    }

    public void pierwszeLosowanie()
    {
        if (!bezLosowania)
        {
            //Włącza wizję stolicy
            stolicaGracza.wizja.gameObject.SetActive(true);

            ///Losowanie startowych armii
            //skejletów
            losowanie = Random.Range(0, 3);
            // Unity's integer Random.Range excludes the upper bound, so the tier-3 count is 0–2,
            // or 0–1 for the Mroczni faction.
            if (frakcja == "Mroczni")
            {
                losowanie = Random.Range(0, 2);
            }
            // Slot 0 holds tier 3 and is costed with type index 2; slot 1 uses type index 1 and
            // slot 2 uses type index 0.
            armieGracza[0].jednostki[0].poziomJednostki = 3;
            armieGracza[0].jednostki[0].liczebność = losowanie;
            armieGracza[0].jednostki[0].frakcja = sprawdzanieFrakcji();

            //psów
            startowe -= losowanie * stolicaGracza.mojeTypy.typyJednostek[2].zaopatrzenie[stolicaGracza.numerek];
            // After the tier-3 cost, the rest of the budget is divided by the tier-2 cost to cap
            // the roll. For example, a budget of 20 minus 2 units at 4 leaves 12; at cost 3, pomoc
            // is 4, so the roll is 0–3.
            pomoc = startowe / stolicaGracza.mojeTypy.typyJednostek[1].zaopatrzenie[stolicaGracza.numerek];
            losowanie = Random.Range(0, pomoc);
            armieGracza[0].jednostki[1].poziomJednostki = 2;
            armieGracza[0].jednostki[1].liczebność = losowanie;
            armieGracza[0].jednostki[1].frakcja = sprawdzanieFrakcji();

            //goblinów
            startowe -= losowanie * stolicaGracza.mojeTypy.typyJednostek[1].zaopatrzenie[stolicaGracza.numerek];
            // Whatever budget is left goes to tier 1 by integer division. Continuing the example,
            // 1 tier-2 unit leaves 9, which at cost 1 gives 9 units.
            pomoc = startowe / stolicaGracza.mojeTypy.typyJednostek[0].zaopatrzenie[stolicaGracza.numerek];
            armieGracza[0].jednostki[2].poziomJednostki = 1;
            armieGracza[0].jednostki[2].liczebność = pomoc;
            armieGracza[0].jednostki[2].frakcja = sprawdzanieFrakcji();

            ///Inicjalizacja startowych armii
            //ruch startowej armii
            movMan.target = new Vector3(armieGracza[0].transform.position.x, armieGracza[0].transform.position.y - 1, 0);
            //Ustawianie frakcji wszystkich armii i jednostek
            for (int a = 0; a < armieGracza.Length; a++)
            {
                // The slot count of the first army bounds the loop for every army.
                for (int b = 0; b < armieGracza[0].jednostki.Length; b++)
                {
                    armieGracza[a].jednostki[b].frakcja = sprawdzanieFrakcji();
                    armieGracza[a].numerek = sprawdzanieFrakcji();
                }
            }
            //ustawianie frakcji stolicy
            stolicaGracza.numerek = sprawdzanieFrakcji();

            //ruch pierwszej armi
            armieGracza[0].isMoving = true;

            // Spawns the movement marker at the target, one unit below the first army.
            Instantiate(movMan.znacznik, movMan.target, Quaternion.Euler(Vector3.zero));

            //losowanie perków początkowych
            drzewka.ustawienieFrakcji();

            //aktywowanie pierwszej frakcji i podłączenie ścieżki do menadżera tury i gracza
            drzewka.ludzieDrzewo[numerGracza].gameObject.SetActive(true);
            // Starts the human tree and the Mroczni tree for this player whatever the faction.
            drzewka.ludzieDrzewo[numerGracza].startPrzygody();
            drzewka.mroczniDrzewo[numerGracza].poczatek();

            //odpowiednia muzyka
            manadzerTury.muzyka.zmianaPlaylisty(sprawdzanieFrakcji() +1);

            //rejestracja strefy jako zajętej
            stolicaGracza.strefa.armiaWStrefie = armieGracza[0];

            // Records the opening stockpile with the same weights used for turn income.
            manadzerTury.sumyZasobow[numerGracza] += złoto + drewno * 50 + zelazo * 50 + krysztaly * 100 + jasnostal * 100;
            // Counts only the three starting slots of the first army.
            manadzerTury.sumyJednostek[numerGracza] += armieGracza[0].jednostki[0].liczebność + armieGracza[0].jednostki[1].liczebność + armieGracza[0].jednostki[2].liczebność;
        }
    }

    /// <summary>
    /// Picks one of five resources with equal odds. Gold gives 250 per management point, and any
    /// other resource gives 1 per point; management 2 gives 500 gold or 2 of a material.
    /// </summary>
    public void zarzadzanie()
    {
        //jednostki bohatera mogą dawać za darmo zasoby
        int zasob;
        zasob = Random.Range(0, 5);
        if (zasob == 0)
        {
            złoto += 250 * mojBohater.zarzadzanie;
        }
        else if (zasob == 1)
        {
            drewno += mojBohater.zarzadzanie;
        }
        else if (zasob == 2)
        {
            zelazo += mojBohater.zarzadzanie;
        }
        else if (zasob == 3)
        {
            jasnostal += mojBohater.zarzadzanie;
        }
        else if (zasob == 4)
        {
            krysztaly += mojBohater.zarzadzanie;
        }
    }

    public void dodatkoweAtrybuty(int liczba)
    {
        int atrybut = 0;
        for (int b = 0; b < liczba; b++)
        {
            // Each of the liczba rolls calls one of the hero's attack, defence or management
            // handlers.
            atrybut = Random.Range(0, 3);

            if (atrybut == 0)
            {
                mojBohater.przyciskAtak();
            }
            else if (atrybut == 1)
            {
                mojBohater.przyciskObrona();
            }
            else if (atrybut == 2)
            {
                mojBohater.przyciskZarzadzanie();
            }
            else if (atrybut == 3)
            {
                mojBohater.przyciskInteligencja();
            }
        }
    }

    /// <summary>
    /// Adds the first five slots of every army, inactive ones included, so each army needs at least
    /// five slots.
    /// </summary>
    public int liczenieJednostek()
    {
        int lJednostek = 0;
        for (int a = 0; a < armieGracza.Length; a++)
        {
            lJednostek += armieGracza[a].jednostki[0].liczebność;
            lJednostek += armieGracza[a].jednostki[1].liczebność;
            lJednostek += armieGracza[a].jednostki[2].liczebność;
            lJednostek += armieGracza[a].jednostki[3].liczebność;
            lJednostek += armieGracza[a].jednostki[4].liczebność;
        }
        return lJednostek;
    }
    /// <summary>
    /// Only the Mroczni faction gains anything. At siłaJednejWoli 1, half the cost goes into
    /// deferred gold. Above 1, level times count goes to deferred wood or iron with even odds, and
    /// half the cost goes straight into gold. For example, cost 300, level 2 and 5 units give 150
    /// gold plus 10 wood or iron.
    /// </summary>
    public void zasobyZJednostki(int kosztJednostki, int poziomJednostki, int liczebnoscJednostki)
    {
        if (frakcja == "Mroczni")
        {
            oddajZasoby = true;
            //pod I stopniem
            if (drzewka.mroczniDrzewo[numerGracza].siłaJednejWoli == 1)
            {
                przyszleZłoto += kosztJednostki / 2;
            }
            //powyżej
            else if (drzewka.mroczniDrzewo[numerGracza].siłaJednejWoli > 1)
            {
                if (Random.Range(0, 2) == 0)
                {
                    przyszłeDrewno += poziomJednostki * liczebnoscJednostki;
                }
                else
                {
                    przyszłeZelazo += poziomJednostki * liczebnoscJednostki;
                }
                złoto += kosztJednostki / 2;
            }
        }
    }

    /// <summary>
    /// Any string other than the three names, empty included, maps to 0, the same as Ludzie.
    /// </summary>
    public int sprawdzanieFrakcji()
    {
        int numerFrakcji = 0;
        if (frakcja == "Ludzie")
        {
            numerFrakcji = 0;
        }
        else if (frakcja == "Mroczni")
        {
            numerFrakcji = 1;
        }
        else if (frakcja == "Las")
        {
            numerFrakcji = 2;
        }
        return numerFrakcji;
    }
    /// <summary>
    /// Sets snap on held buildings at any time, without the rest of the turn-end payout.
    /// </summary>
    public void snapBudynkow()
    {
        Debug.Log("Widzenie");
        for (int a = 0; a < Budynki.Length; a++)
        {
            if (Budynki[a].aktywnyDlaGracza[numerGracza])
            {
                Budynki[a].snap = true;
            }
        }
    }

}
