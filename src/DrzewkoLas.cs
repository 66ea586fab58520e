/*
 * Runs one player's research tree and the ecosystem effects tied to it, and acts only while that
 * player is the turn manager's current player. Update recounts the player's level 1, 2 and 3 units
 * of faction 2 and ticks the per-turn timers when the turn number changes. It turns changes in
 * those counts into temporary modifiers on the player's unit types: cost, attack, defense, speed
 * and initiative. Each effect keeps a flag, so it is applied once and later undone by the same
 * amount. przyciskUmiejetnosc stores the selected skill, which Update uses to show the confirm
 * button and potwierdz uses to raise a branch level and spend a point. When a tier returns while
 * bioinzynieria is learned, the engineer panel lets one button upgrade that tier before the panel
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrzewkoLas : MonoBehaviour
{
    public int numerGracza; //ustaw jako numer swojego gracza
    /// <summary>
    /// Skill nodes, indexed by the numbers stored in each node's wymagania and wykluczaSie. Update
    /// wires buttons for indices 0 to 23, so the array needs at least 24 entries.
    /// </summary>
    public Umiejetnosc[] umiejetnosci;
    public PanelArmii panel;
    public TurnAndGame manadzerTury;
    /// <summary>
    /// Index into umiejetnosci of the skill last opened with przyciskUmiejetnosc; the confirm
    /// button and potwierdz both act on it.
    /// </summary>
    public int zaznaczona;
    /// <summary>
    /// Start marks every slot of its ukonczone array, not just numerGracza.
    /// </summary>
    public Umiejetnosc bazowo;
    public GameObject info;
    public Text opis, nazwa;
    public Button wyjscieZOpisu, potwierdzenie;
    public Image obrazek;
    /// <summary>
    /// Unspent research points. potwierdz spends one per learned skill, and the confirm button
    /// stays hidden at zero.
    /// </summary>
    public int punkty;

    //zmienne gałęzi
    public int leśnaEkspansja, adaptacja, łancuchPokarmowy, bioróżnorodność, ekologia, selekcjaNaturalna, asymilacja, bioinzynieria, nowePokolenia;

    //zmienne ekosystemu
    public Slider ekosystemBar;
    /// <summary>
    /// Upper bound for ekosystem, also used as the slider's maximum.
    /// </summary>
    public int maxEkosystem;
    /// <summary>
    /// Clamped to 0..maxEkosystem each frame. It drops by one when a tier's count first hits zero
    /// during a cost doubling that can start, and rises by one each time a tier comes back.
    /// </summary>
    public int ekosystem;
    /// <summary>
    /// Unit counts per tier, summed by liczenieJednostek from the liczebność of level 1, 2 and 3
    /// units.
    /// </summary>
    public int driady, drzewce, rozce;
    /// <summary>
    /// Each brak flag is set when its tier's count reaches zero and cleared when the count rises
    /// again, so each drop and each return is handled once.
    /// </summary>
    public bool brakDriady, brakDrzewce, brakRozce, debuff;
    /// <summary>
    /// Turns left on the doubled unit costs; the costs are halved back when it reaches zero.
    /// </summary>
    public int czasTrwania1;
    /// <summary>
    /// Turns left on the attack and defense bonus; every tier return resets it to 3.
    /// </summary>
    public int czasTrwania2;
    /// <summary>
    /// podwojenie marks that costs are currently doubled, and dodanie that the attack and defense
    /// bonus is applied; each one prevents its effect from stacking.
    /// </summary>
    public bool podwojenie, dodanie;
    /// <summary>
    /// zapisanaTura is the last turn number seen, used to tick timers once per turn. uwczesny is
    /// the bonus amount that was added, so the same amount is removed.
    /// </summary>
    public int zapisanaTura, uwczesny;

    // nowe pokolenia
    public int czasTrwaniaLvl1, czasTrwaniaLvl2, czasTrwaniaLvl3;
    /// <summary>
    /// Set while the speed and initiative bonus of unit type 0, 1 or 2 is applied; the matching
    /// czasTrwaniaLvl timer counts its remaining turns.
    /// </summary>
    public bool nowePokolenieDriad, nowePokolonieDrzewcow, nowePokolenieRozcow;

    //reszta
    public bool rozneKoszty;
    public bool skróconeBadania, ulepszoneBadania, maxOut;
    /// <summary>
    /// Scratch value for the discount computations in Update.
    /// </summary>
    public double pomoc;
    /// <summary>
    /// Per unit type, the amount the discount took off cost slot 2, added back when the discount is
    /// removed. It is doubled and halved along with the costs while the discount is on, and needs
    /// one entry per unit type.
    /// </summary>
    public int[] odjeteKoszty;
    /// <summary>
    /// Entries 0 to 2 are zeroed on each turn change while czasTrwaniaBonusu is zero.
    /// </summary>
    public int[] bonusAdaptacyjny;
    /// <summary>
    /// Both count down by one per turn change and stop at zero.
    /// </summary>
    public int czasTrwaniaBonusu, maxOutTimer;

    //zmienne inzyniera
    public GameObject inżyniera;
    public Button atakInż, obronaInż, obrażeniaInż, kosztInż, predkoscInż, inicjatywaInż;
    /// <summary>
    /// Remaining uses of the cost, speed and initiative upgrades, set to 3 each in Start; attack,
    /// defense and damage have no limit.
    /// </summary>
    public int uzyciaKoszt, uzyciaPredkosc, uzyciaInicjatywa;
    public Text uzyciaK, uzyciaP, uzyciaI;
    public Image portretInż;
    /// <summary>
    /// Unit type index 0, 1 or 2 that the engineer upgrades, set to the tier that returned most
    /// recently.
    /// </summary>
    public int poziomInz;

    //Okienka liczenia punktów kazdego typu
    public Text driadyOkienko;
    public Text drzewaOkienko;
    public Text rozceOkienko;

    /// <summary>
    /// Set once the skill buttons are wired, so Update does not add the listeners again each frame.
    /// </summary>
    private bool listeneryDodane;

    // Start is called before the first frame update
    void Start()
    {
        // Ecosystem starts at 3 of a maximum of 10. zapisanaTura starts at 1, so the first change
        // away from turn 1 is detected.
        ekosystem = 3;
        zapisanaTura = 1;
        for (int i = 0; i < bazowo.ukonczone.Length; i++)
        {
            bazowo.ukonczone[i] = true;
        }
        maxEkosystem = 10;

        // Each limited engineer upgrade can be used three times.
        uzyciaKoszt = 3;
        uzyciaPredkosc = 3;
        uzyciaInicjatywa = 3;

        // Engineer and panel buttons are wired once here; the skill buttons are wired later in
        // Update.
        atakInż.onClick.AddListener(ulepszAtak);
        obronaInż.onClick.AddListener(ulepszObrona);
        obrażeniaInż.onClick.AddListener(ulepszObrazenia);
        kosztInż.onClick.AddListener(ulepszKoszt);
        predkoscInż.onClick.AddListener(ulepszPredkosc);
        inicjatywaInż.onClick.AddListener(ulepszInicjatywa);
        wyjscieZOpisu.onClick.AddListener(wyjscie);
        potwierdzenie.onClick.AddListener(potwierdz);

    }

    // Update is called once per frame
    void Update()
    {
        // The turn manager is looked up on first use if it was not assigned.
        if (manadzerTury == null)
            manadzerTury = FindObjectOfType<TurnAndGame>();
        // Counts are refreshed every 15th frame whatever the turn; liczenieJednostek itself does
        // nothing unless this player is current.
        if ((Time.frameCount % 15) == 0)
        {
            liczenieJednostek();
        }
        // Everything in this block runs only on the owning player's turn, so timers tick and
        // effects change only then.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            driadyOkienko.text = driady + "";
            drzewaOkienko.text = drzewce + "";
            rozceOkienko.text = rozce + "";
            // Confirm is offered only when the selected skill is not yet learned by the current
            // player, sprawdzanie accepts its requirements and exclusions, and a point is left.
            if (!umiejetnosci[zaznaczona].ukonczone[manadzerTury.aktualnyGracz] && sprawdzanie(umiejetnosci[zaznaczona]) && punkty > 0)
                potwierdzenie.gameObject.SetActive(true);
            else
                potwierdzenie.gameObject.SetActive(false);
            // A changed turn number ticks every timer down by one, floored at zero. zapisanaTura
            // is then updated, so later frames of the same turn skip this block.
            if (zapisanaTura != manadzerTury.aktualnaTura)
            {
                if (czasTrwania1 > 0)
                    czasTrwania1--;
                if (czasTrwania2 > 0)
                    czasTrwania2--;
                if (czasTrwaniaLvl1 > 0)
                    czasTrwaniaLvl1--;
                if (czasTrwaniaLvl2 > 0)
                    czasTrwaniaLvl2--;
                if (czasTrwaniaLvl3 > 0)
                    czasTrwaniaLvl3--;
                if (czasTrwaniaBonusu > 0)
                    czasTrwaniaBonusu--;
                // This runs on every turn change where the timer is already zero, not only on the
                // one where it reaches zero.
                if (czasTrwaniaBonusu == 0)
                {
                    bonusAdaptacyjny[0] = 0;
                    bonusAdaptacyjny[1] = 0;
                    bonusAdaptacyjny[2] = 0;
                }
                if (maxOutTimer > 0)
                    maxOutTimer--;
                zapisanaTura = manadzerTury.aktualnaTura;
            }
            // Clamps ecosystem to 0..maxEkosystem. Going above the maximum with selekcjaNaturalna
            // at level 3 also gives each of the player's armies 5 movement points. Example: 10 of
            // 10 raised to 11 by a tier return is clamped on the next frame, and the points are
            // granted then.
            if (ekosystem < 0)
                ekosystem = 0;
            if (ekosystem > maxEkosystem)
            {
                ekosystem = maxEkosystem;
                if (selekcjaNaturalna == 3)
                {
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length; i++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].movementPoints += 5;
                    }
                }
            }


            ekosystemBar.value = ekosystem;
            ekosystemBar.maxValue = maxEkosystem;

            // Recount now, so the zero and return checks below see this frame's armies.
            liczenieJednostek();

            // A tier dropping to zero is handled once, thanks to brakDriady. If costs are not
            // already doubled and this is not turn 1, cost slot 2 of every unit type is doubled
            // for 3 turns and ecosystem drops by one. Example: costs 40 and 75 become 80 and 150.
            // Another tier hitting zero during those turns only sets its own flag.
            if (driady == 0 && !brakDriady)
            {
                brakDriady = true;
                if (!podwojenie && manadzerTury.aktualnaTura != 1)
                {
                    podwojenie = true;
                    debuff = true;
                    czasTrwania1 = 3;
                    ekosystem--;
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] *= 2;
                        // The recorded discount is doubled too, so that restoring it later adds
                        // back an amount in step with the doubled cost.
                        if (rozneKoszty) odjeteKoszty[i] *= 2;
                    }
                }
            }
            // Same as the driady case, for drzewce.
            if (drzewce == 0 && !brakDrzewce)
            {
                brakDrzewce = true;
                if (!podwojenie && manadzerTury.aktualnaTura != 1)
                {
                    debuff = true;
                    czasTrwania1 = 3;
                    ekosystem--;
                    podwojenie = true;
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] *= 2;
                        if (rozneKoszty) odjeteKoszty[i] *= 2;
                    }
                }
            }

            // Same as the driady case, for rozce.
            if (rozce == 0 && !brakRozce)
            {
                brakRozce = true;
                if (!podwojenie && manadzerTury.aktualnaTura != 1)
                {
                    debuff = true;
                    czasTrwania1 = 3;
                    ekosystem--;
                    podwojenie = true;
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] *= 2;
                        if (rozneKoszty) odjeteKoszty[i] *= 2;
                    }
                }
            }
            // After 3 turn changes the doubling is undone by halving. Integer halving gives back
            // the original value when nothing else changed the cost meanwhile, e.g. 75 to 150 and
            // back to 75.
            if (podwojenie && czasTrwania1 == 0)
            {
                for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] /= 2;
                    if (rozneKoszty) odjeteKoszty[i] /= 2;
                }
                podwojenie = false;
            }

            // A tier coming back after being zero raises ecosystem by one. Unless the bonus is
            // already on, the new ekosystem value is added to attack and defense slot 2 of every
            // unit type and stored in uwczesny, so later ecosystem changes do not alter what is
            // removed. Example: ekosystem 4 becomes 5, and every type gets +5 attack and +5
            // defense.
            if (brakDriady && driady > 0)
            {
                ekosystem++;
                brakDriady = false;
                if (!dodanie)
                {
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].atak[2] += ekosystem;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].obrona[2] += ekosystem;
                    }
                    dodanie = true;
                    uwczesny = ekosystem;
                }

                // The bonus lasts 3 turns from the latest return, so another return while it is
                // active extends it without adding more.
                czasTrwania2 = 3;

                // With nowePokolenia, type 0 gets +1 speed at level 1, or +2 speed and +1
                // initiative at level 2, for 2 turns. Each return refreshes the timer, but the
                // bonus is added only once.
                if (nowePokolenia == 1)
                {
                    czasTrwaniaLvl1 = 2;
                    if (!nowePokolenieDriad)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[0].predkosc[2] += 1;
                        nowePokolenieDriad = true;
                    }
                }
                else if (nowePokolenia == 2)
                {
                    czasTrwaniaLvl1 = 2;
                    if (!nowePokolenieDriad)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[0].predkosc[2] += 2;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[0].inicjatywa[2] += 1;
                        nowePokolenieDriad = true;
                    }
                }

                // Opens the engineer panel for type 0; a later return of another tier overwrites
                // poziomInz and so retargets the panel.
                if (bioinzynieria > 0)
                {
                    poziomInz = 0;
                    inżyniera.gameObject.SetActive(true);
                }
            }

            // Same as the driady return, for drzewce and unit type 1.
            if (brakDrzewce && drzewce > 0)
            {
                ekosystem++;
                brakDrzewce = false;
                if (!dodanie)
                {
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].atak[2] += ekosystem;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].obrona[2] += ekosystem;
                    }
                    dodanie = true;
                    uwczesny = ekosystem;
                }

                czasTrwania2 = 3;

                if (nowePokolenia == 1)
                {
                    czasTrwaniaLvl2 = 2;
                    if (!nowePokolonieDrzewcow)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].predkosc[2] += 1;
                        nowePokolonieDrzewcow = true;
                    }
                }
                else if (nowePokolenia == 2)
                {
                    czasTrwaniaLvl2 = 2;
                    if (!nowePokolonieDrzewcow)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].predkosc[2] += 2;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].inicjatywa[2] += 1;
                        nowePokolonieDrzewcow = true;
                    }
                }

                if (bioinzynieria > 0)
                {
                    poziomInz = 1;
                    inżyniera.gameObject.SetActive(true);
                }
            }

            // Same as the driady return, for rozce and unit type 2.
            if (brakRozce && rozce > 0)
            {
                ekosystem++;
                brakRozce = false;
                if (!dodanie)
                {
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].atak[2] += ekosystem;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].obrona[2] += ekosystem;
                    }
                    dodanie = true;
                    uwczesny = ekosystem;
                }

                czasTrwania2 = 3;

                if (nowePokolenia == 1)
                {
                    czasTrwaniaLvl3 = 2;
                    if (!nowePokolenieRozcow)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].predkosc[2] += 1;
                        nowePokolenieRozcow = true;
                    }
                }
                else if (nowePokolenia == 2)
                {
                    czasTrwaniaLvl3 = 2;
                    if (!nowePokolenieRozcow)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].predkosc[2] += 2;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].inicjatywa[2] += 1;
                        nowePokolenieRozcow = true;
                    }
                }

                if (bioinzynieria > 0)
                {
                    poziomInz = 2;
                    inżyniera.gameObject.SetActive(true);
                }
            }

            // Removes exactly the remembered amount once the 3 turns run out.
            if (czasTrwania2 == 0 && dodanie)
            {
                for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].atak[2] -= uwczesny;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].obrona[2] -= uwczesny;
                }
                dodanie = false;
                uwczesny = 0;
            }

            //Liczenie czasu trwania debufów nowych pokoleń

            if (czasTrwaniaLvl1 == 0 && nowePokolenieDriad)
            {
                // The amount removed follows the current nowePokolenia level, not the level at the
                // time the bonus was added.
                if (nowePokolenia == 1)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[0].predkosc[2] -= 1;
                }
                else if (nowePokolenia == 2)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[0].predkosc[2] -= 2;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[0].inicjatywa[2] -= 1;
                }
                nowePokolenieDriad = false;
            }

            // Same removal for unit type 1.
            if (czasTrwaniaLvl2 == 0 && nowePokolonieDrzewcow)
            {
                if (nowePokolenia == 1)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].predkosc[2] -= 1;
                }
                else if (nowePokolenia == 2)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].predkosc[2] -= 2;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].inicjatywa[2] -= 1;
                }
                nowePokolonieDrzewcow = false;
            }

            // Same removal for unit type 2.
            if (czasTrwaniaLvl3 == 0 && nowePokolenieRozcow)
            {
                if (nowePokolenia == 1)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].predkosc[2] -= 1;
                }
                else if (nowePokolenia == 2)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].predkosc[2] -= 2;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].inicjatywa[2] -= 1;
                }
                nowePokolenieRozcow = false;
            }

            // While the engineer panel is open, it shows the targeted type's portrait at the index
            // sprawdzanieFrakcji returns, along with the remaining limited uses.
            if (inżyniera.gameObject.activeSelf)
            {
                portretInż.sprite = manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].portret[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()];
                uzyciaK.text = uzyciaKoszt + "";
                uzyciaP.text = uzyciaPredkosc + "";
                uzyciaI.text = uzyciaInicjatywa + "";
            }

            //Bioróżnorodność
            if (bioróżnorodność > 0)
            {
                // The discount is applied once while the three counts are balanced, as judged by
                // porownywanieIlosci, and removed once they are not. Slot 2 cost is cut by 10, 15
                // or 20 percent, truncated, and the exact difference is stored. Example at level
                // 1: cost 55 gives 49.5, truncated to 49, with odjeteKoszty 6; removal gives 49 +
                // 6 = 55.
                if (porownywanieIlosci())
                {
                    if (!rozneKoszty)
                    {
                        if (bioróżnorodność == 1)
                        {
                            for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                            {
                                pomoc = manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2];
                                pomoc = pomoc * 0.9;
                                odjeteKoszty[i] = manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] - (int)pomoc;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] = (int)pomoc;

                            }
                        }
                        else if (bioróżnorodność == 2)
                        {
                            for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                            {
                                pomoc = manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2];
                                pomoc = pomoc * 0.85;
                                odjeteKoszty[i] = manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] - (int)pomoc;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] = (int)pomoc;
                            }
                        }
                        else if (bioróżnorodność == 3)
                        {
                            for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                            {
                                pomoc = manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2];
                                pomoc = pomoc * 0.8;
                                odjeteKoszty[i] = manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] - (int)pomoc;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] = (int)pomoc;
                            }
                        }
                        // The rate is fixed at the time it is applied. Raising bioróżnorodność
                        // while the discount is on takes effect only after the discount is removed
                        // and applied again.
                        rozneKoszty = true;
                    }

                    // Levels 2 and 3 also set the research flags while the counts are balanced;
                    // the else branch clears them.
                    if (bioróżnorodność > 1)
                    {
                        skróconeBadania = true;
                    }
                    if (bioróżnorodność > 2)
                    {
                        ulepszoneBadania = true;
                    }
                }
                else
                {
                    // Adds back exactly what was taken off, per type.
                    if (rozneKoszty)
                    {
                        rozneKoszty = false;
                        for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].koszt[2] += odjeteKoszty[i];
                        }
                    }
                    if (bioróżnorodność > 1)
                    {
                        skróconeBadania = false;
                    }
                    if (bioróżnorodność > 2)
                    {
                        ulepszoneBadania = false;
                    }
                }

            }




        }

        // Dodanie listenera podczas rozpoczęcia gry

        if (!listeneryDodane && umiejetnosci[0] && umiejetnosci[0].ja.onClick.GetPersistentEventCount() == 0)
        {
            // Wires the 24 skill buttons once, when the first skill exists and its button has no
            // listeners set in the Inspector. Each lambda passes a literal, so every button opens
            // its own index. This runs whichever player is current.
            listeneryDodane = true;
            umiejetnosci[0].ja.onClick.AddListener(() => przyciskUmiejetnosc(0));
            umiejetnosci[1].ja.onClick.AddListener(() => przyciskUmiejetnosc(1));
            umiejetnosci[2].ja.onClick.AddListener(() => przyciskUmiejetnosc(2));
            umiejetnosci[3].ja.onClick.AddListener(() => przyciskUmiejetnosc(3));
            umiejetnosci[4].ja.onClick.AddListener(() => przyciskUmiejetnosc(4));
            umiejetnosci[5].ja.onClick.AddListener(() => przyciskUmiejetnosc(5));
            umiejetnosci[6].ja.onClick.AddListener(() => przyciskUmiejetnosc(6));
            umiejetnosci[7].ja.onClick.AddListener(() => przyciskUmiejetnosc(7));
            umiejetnosci[8].ja.onClick.AddListener(() => przyciskUmiejetnosc(8));
            umiejetnosci[9].ja.onClick.AddListener(() => przyciskUmiejetnosc(9));
            umiejetnosci[10].ja.onClick.AddListener(() => przyciskUmiejetnosc(10));
            umiejetnosci[11].ja.onClick.AddListener(() => przyciskUmiejetnosc(11));
            umiejetnosci[12].ja.onClick.AddListener(() => przyciskUmiejetnosc(12));
            umiejetnosci[13].ja.onClick.AddListener(() => przyciskUmiejetnosc(13));
            umiejetnosci[14].ja.onClick.AddListener(() => przyciskUmiejetnosc(14));
            umiejetnosci[15].ja.onClick.AddListener(() => przyciskUmiejetnosc(15));
            umiejetnosci[16].ja.onClick.AddListener(() => przyciskUmiejetnosc(16));
            umiejetnosci[17].ja.onClick.AddListener(() => przyciskUmiejetnosc(17));
            umiejetnosci[18].ja.onClick.AddListener(() => przyciskUmiejetnosc(18));
            umiejetnosci[19].ja.onClick.AddListener(() => przyciskUmiejetnosc(19));
            umiejetnosci[20].ja.onClick.AddListener(() => przyciskUmiejetnosc(20));
            umiejetnosci[21].ja.onClick.AddListener(() => przyciskUmiejetnosc(21));
            umiejetnosci[22].ja.onClick.AddListener(() => przyciskUmiejetnosc(22));
            umiejetnosci[23].ja.onClick.AddListener(() => przyciskUmiejetnosc(23));
        }
    }

    /// <summary>
    /// Learns the selected skill for the owning player. The effect string, matched exactly, raises
    /// the matching branch level, and some levels also change player or unit-type values at once.
    /// Then the panel closes, the skill is marked completed and one point is spent. An effect
    /// string that matches no case still completes the skill and spends the point.
    /// </summary>
    public void potwierdz()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (!umiejetnosci[zaznaczona].ukonczone[numerGracza] && punkty > 0)
            {
                if (umiejetnosci[zaznaczona].efekt == "Leśna Ekspansja")
                {
                    leśnaEkspansja++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "AdaptacjaJeden")
                {
                    adaptacja++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "AdaptacjaDwa")
                {
                    // The two-level adaptation skill raises adaptacja by two.
                    adaptacja++;
                    adaptacja++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "Łańcuch Pokarmowy")
                {
                    łancuchPokarmowy++;
                    // Each level adds to every non-zero bonusPrzeciwkoLekkim,
                    // bonusPrzeciwkoCiezkim and bonusPrzeciwkoStrzelcom in slot 2; zero bonuses
                    // stay zero. Levels add 3, 6 and 12, so after level 3 a bonus of 10 has become
                    // 31.
                    if (łancuchPokarmowy == 1)
                    {
                        for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                        {
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoLekkim[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoLekkim[2] += 3;
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2] += 3;
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2] += 3;
                        }
                    }
                    else if (łancuchPokarmowy == 2)
                    {
                        for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                        {
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoLekkim[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoLekkim[2] += 6;
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2] += 6;
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2] += 6;
                        }
                    }
                    else if (łancuchPokarmowy == 3)
                    {
                        for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek.Length; i++)
                        {
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoLekkim[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoLekkim[2] += 12;
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoCiezkim[2] += 12;
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2] != 0)
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].bonusPrzeciwkoStrzelcom[2] += 12;
                        }
                    }
                }
                else if (umiejetnosci[zaznaczona].efekt == "Bioróżnorodność")
                {
                    bioróżnorodność++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "Ekologia")
                {
                    ekologia++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "Selekcja Naturalna")
                {
                    selekcjaNaturalna++;
                    // Level 2 raises maksymalneZaopatrzenie by 15; level 3 acts in Update when
                    // ecosystem overflows.
                    if (selekcjaNaturalna == 2)
                    {
                        manadzerTury.gracze[numerGracza].maksymalneZaopatrzenie += 15;
                    }
                }
                else if (umiejetnosci[zaznaczona].efekt == "Asymilacja")
                {
                    asymilacja++;
                    // Level 1 doubles the player's kosztyUlepszenia.
                    if (asymilacja == 1)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia *= 2;
                    }

                }
                else if (umiejetnosci[zaznaczona].efekt == "Bioinżynieria")
                {
                    bioinzynieria++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "Nowe Pokolenia")
                {
                    nowePokolenia++;
                    // a bonus still running takes the second level's amounts, which its end takes back
                    bool[] trwa = { nowePokolenieDriad, nowePokolonieDrzewcow, nowePokolenieRozcow };
                    for (int i = 0; i < trwa.Length; i++)
                    {
                        if (trwa[i] && nowePokolenia == 2)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].predkosc[2] += 1;
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[i].inicjatywa[2] += 1;
                        }
                    }
                }

                // Completion is recorded under numerGracza, which equals the current player inside
                // this guard.
                info.gameObject.SetActive(false);
                umiejetnosci[zaznaczona].ukonczone[numerGracza] = true;
                punkty--;
            }
        }
    }

    /// <summary>
    /// Opens the description panel for skill numer and makes it the selection; only the owning
    /// player's clicks register.
    /// </summary>
    public void przyciskUmiejetnosc(int numer)
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            info.gameObject.SetActive(true);
            opis.text = umiejetnosci[numer].text;
            obrazek.sprite = umiejetnosci[numer].obraz;
            nazwa.text = umiejetnosci[numer].nazwa;
            zaznaczona = numer;
        }
    }

    /// <summary>
    /// Closes the description panel. If the current army is mid-move, it is first put back at its
    /// starting position, refunded punktyNaPodroz movement points and stopped, and zniszczenie on
    /// the movement manager is set.
    /// </summary>
    public void wyjscie()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (manadzerTury.movMan.aktualnaArmia.isMoving)
            {
                manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
                manadzerTury.movMan.aktualnaArmia.movementPoints += manadzerTury.movMan.punktyNaPodroz;
                manadzerTury.movMan.aktualnaArmia.isMoving = false;
                manadzerTury.movMan.zniszczenie = true;
            }
            if (info.gameObject.activeSelf)
                info.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Checks requirements for the owning player and returns false on other turns. With alboAlbo
    /// any one completed requirement is enough, so an empty list fails. Otherwise all must be
    /// completed, so an empty list passes. Any completed entry in wykluczaSie then makes it false.
    /// Example: wymagania {3, 5} with only 3 done passes under alboAlbo and fails otherwise.
    /// </summary>
    public bool sprawdzanie(Umiejetnosc obiektBadawczy)
    {
        bool spelnia = false;
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (obiektBadawczy.alboAlbo)
            {
                for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
                {
                    if (umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone[numerGracza])
                        spelnia = true;
                }
            }
            else
            {
                spelnia = true;
                for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
                {
                    if (!umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone[numerGracza])
                        spelnia = false;
                }
            }
            if (obiektBadawczy.wykluczaSie.Length != 0)
            {
                for (int i = 0; i < obiektBadawczy.wykluczaSie.Length; i++)
                {
                    if (umiejetnosci[obiektBadawczy.wykluczaSie[i]].ukonczone[numerGracza])
                        spelnia = false;
                }
            }
        }
        return spelnia;
    }

    /// <summary>
    /// Zeroes the three counts, then sums the liczebność of faction 2 units at poziomJednostki 1, 2
    /// and 3 across the player's active armies. The inner bound comes from the first army's slot
    /// count, so every army is expected to have at least that many slots. On other turns the counts
    /// are left unchanged.
    /// </summary>
    public void liczenieJednostek()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            driady = 0;
            drzewce = 0;
            rozce = 0;
            for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length; i++)
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].aktywnosc)
                    for (int j = 0; j < manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[0].jednostki.Length; j++)
                    {
                        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].poziomJednostki == 1 && manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].frakcja == 2)
                        {
                            driady += manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].liczebność;
                        }
                        else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].poziomJednostki == 2 && manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].frakcja == 2)
                        {
                            drzewce += manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].liczebność;
                        }
                        else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].poziomJednostki == 3 && manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].frakcja == 2)
                        {
                            rozce += manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[j].liczebność;
                        }
                    }
            }

        }
    }

    /// <summary>
    /// True when the sorted counts differ by at most 5 between largest and middle, and between
    /// middle and smallest. Each branch picks the largest count, then orders the other two.
    /// Example: 12, 8, 5 gives gaps 4 and 3, so true; 20, 8, 5 gives a gap of 12, so false; all
    /// zero is true. Returns false on other turns.
    /// </summary>
    public bool porownywanieIlosci()
    {
        int pierwsza = driady;
        int druga = drzewce;
        int trzecia = rozce;
        bool czyRowne = false;

        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            //driady dominuja
            if (pierwsza >= druga && pierwsza >= trzecia)
            {
                //driady dominuja wsrod drzew
                if (druga > trzecia)
                {
                    // Largest and smallest may still differ by up to 10, e.g. 10, 5, 0 passes.
                    if (pierwsza - druga <= 5 && druga - trzecia <= 5)
                        czyRowne = true;
                    else
                        czyRowne = false;
                }
                //trzecia jednostka dominuje wsrod drzew
                else
                {
                    if (pierwsza - trzecia <= 5 && trzecia - druga <= 5)
                        czyRowne = true;
                    else
                        czyRowne = false;
                }
            }
            //drzewce dominuja
            else if (druga >= pierwsza && druga >= trzecia)
            {
                //drzewce dominuja nad driadami
                if (pierwsza > trzecia)
                {
                    if (druga - pierwsza <= 5 && pierwsza - trzecia <= 5)
                        czyRowne = true;
                    else
                        czyRowne = false;
                }
                //rozce dominuja nad driadami
                else
                {
                    if (druga - trzecia <= 5 && trzecia - pierwsza <= 5)
                        czyRowne = true;
                    else
                        czyRowne = false;
                }
            }
            //rozce dominuja
            else
            {
                if (pierwsza > druga)
                {
                    if (trzecia - pierwsza <= 5 && pierwsza - druga <= 5)
                        czyRowne = true;
                    else
                        czyRowne = false;
                }
                else
                {
                    if (trzecia - druga <= 5 && druga - pierwsza <= 5)
                        czyRowne = true;
                    else
                        czyRowne = false;
                }
            }
        }
        return czyRowne;
    }

    /// <summary>
    /// Engineer upgrades act on type poziomInz at the index sprawdzanieFrakcji returns, then hide
    /// the panel. This one adds 2 attack with no use limit.
    /// </summary>
    public void ulepszAtak()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].atak[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += 2;
            inżyniera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds 2 defense, with no use limit.
    /// </summary>
    public void ulepszObrona()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].obrona[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += 2;
            inżyniera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Raises minimum and maximum damage by 1 each, with no use limit.
    /// </summary>
    public void ulepszObrazenia()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].obrazeniaMin[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += 1;
            manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].obrazeniaMaks[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += 1;
            inżyniera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Spends one of the cost uses and cuts the cost by 15 percent, truncated: 100 becomes 85, and
    /// 47 becomes 39. With no uses left nothing happens and the panel stays open.
    /// </summary>
    public void ulepszKoszt()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (uzyciaKoszt > 0)
            {
                uzyciaKoszt--;
                double pomoc = manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].koszt[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()];
                pomoc *= 0.85;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].koszt[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] = (int)pomoc;
                inżyniera.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Speed +1, limited by uzyciaPredkosc in the same way as the cost upgrade.
    /// </summary>
    public void ulepszPredkosc()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (uzyciaPredkosc > 0)
            {
                uzyciaPredkosc--;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].predkosc[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += 1;
                inżyniera.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Initiative +1, limited by uzyciaInicjatywa.
    /// </summary>
    public void ulepszInicjatywa()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (uzyciaInicjatywa > 0)
            {
                uzyciaInicjatywa--;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[poziomInz].inicjatywa[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += 1;
                inżyniera.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns the unit type index 0, 1 or 2 with the smallest count. Ties go to the lower index,
    /// so counts 3, 3, 5 give 0.
    /// </summary>
    public int najmniejsza()
    {
        int indeks = 0;
        if (driady <= drzewce && driady <= rozce)
        {
            indeks = 0;
        }
        else if (drzewce <= driady && drzewce <= rozce)
        {
            indeks = 1;
        }
        else
        {
            indeks = 2;
        }
        return indeks;
    }

    /// <summary>
    /// Spends experience ile, scaled by the hero's mnoznikDoswiadczenia, on the unit type with the
    /// strictly largest count, falling back to type 0 on ties. It works for numerGracza whatever
    /// the current turn. The scaled amount is consumed in steps: life first, then a random stat,
    /// then damage, then cost.
    /// </summary>
    public void expNaJednostke(int ile)
    {
        int index = 0;
        if (drzewce > driady && drzewce > rozce)
        {
            index = 1;
        }
        else if (rozce > driady && rozce > drzewce)
        {
            index = 2;
        }
        float exp = ile * manadzerTury.gracze[numerGracza].mojBohater.mnoznikDoswiadczenia;
        // Each full 100 gives +2 life. Example: 158 × 1.5 = 237 gives ratio 2, so +4 life, and 37
        // is left.
        int ratio = (int)(exp / 100f);
        // Random.Range with int arguments excludes the upper bound, so statystyka is 1 to 4; it is
        // drawn even when it goes unused.
        int statystyka = Random.Range(1, 5);
        manadzerTury.gracze[numerGracza].typy.typyJednostek[index].zycie[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()] += ratio * 2;
        exp = exp - ratio * 100;
        // A remainder above 50 costs 50 and gives one stat: 1 is speed +1, 2 is initiative +1, 3
        // is kryt +10, and 4 takes 20 off the cost. Exactly 50 does not qualify.
        if (exp > 50)
        {
            switch (statystyka)
            {
                case 1:
                    manadzerTury.gracze[numerGracza].typy.typyJednostek[index].predkosc[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()] += 1;
                    break;
                case 2:
                    manadzerTury.gracze[numerGracza].typy.typyJednostek[index].inicjatywa[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()] += 1;
                    break;
                case 3:
                    manadzerTury.gracze[numerGracza].typy.typyJednostek[index].kryt[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()] += 10;
                    break;
                default:
                    manadzerTury.gracze[numerGracza].typy.typyJednostek[index].koszt[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()] -= 20;
                    break;
            }
            exp -= 50;
        }
        // Each full 10 of what is left adds 1 to both damage values, and the truncated rest comes
        // off the cost. For the 37 left above, damage rises by 3 and 7 comes off the cost.
        ratio = (int)(exp / 10f);
        manadzerTury.gracze[numerGracza].typy.typyJednostek[index].obrazeniaMin[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()] += ratio;
        manadzerTury.gracze[numerGracza].typy.typyJednostek[index].obrazeniaMaks[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()] += ratio;
        exp = exp - ratio * 10;
        manadzerTury.gracze[numerGracza].typy.typyJednostek[index].koszt[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()] -= (int)exp;
    }
}
