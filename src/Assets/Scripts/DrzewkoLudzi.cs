/*
 * Tracks one player's population skill tree: how many people the player has, their morale and its
 * per-turn trend, and the skills bought with points that unlock once-per-turn actions.
 * startPrzygody has to run first to set the starting values and wire the fixed buttons. After
 * that, Update wires the skill buttons once, finds the turn manager through the parent Drzewka,
 * refreshes the panel while it is this player's turn, and on each turn change applies the trend to
 * morale and grows the population. Clicking a skill fills the info panel and sets zaznaczona,
 * which potwierdz reads to raise the matching level counter. The action buttons then read those
 * counters to scale their payouts in gold, recruits or trend. Once royal services are learned, a
 * chosen task completes when its progress reaches its difficulty, and rozpatrzenieZadania applies
 * its reward.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class DrzewkoLudzi : MonoBehaviour
{
    /// <summary>
    /// Upper bound for both inProgres and ludnosc; the turn-change step in Update clamps to it.
    /// </summary>
    public const int maxLudnosc = 70;
    /// <summary>
    /// Multiplier applied to inProgres on each turn change; startPrzygody sets it to 1.1, i.e.
    /// about 10% growth per turn.
    /// </summary>
    public float przyrost;
    public int numerGracza;
    /// <summary>
    /// Skill nodes, indexed by the numbers passed to przyciskUmiejetnosc and by the entries of each
    /// node's wymagania; Update wires indexes 0 to 22, so the array needs at least 23 entries.
    /// </summary>
    public Umiejetnosc[] umiejetnosci;
    public TurnAndGame manadzerTury;
    /// <summary>
    /// Index of the skill last opened in the info panel; both Update and potwierdz act on this
    /// index.
    /// </summary>
    public int zaznaczona;
    /// <summary>
    /// Starting skill, marked completed for this player when startPrzygody runs.
    /// </summary>
    public Umiejetnosc bazowo;
    public GameObject info;
    public Text opis;
    public Text nazwa;
    public Button wyjscieZOpisu;
    public Button potwierdzenie;

    public Button vat;
    public Button mandat;
    public Button zus;

    public Image obrazek;
    public Slider moraleWartosc;
    public Image moraleColorek;
    public Text ludnoscWartosc;
    public string przeywnik2;
    /// <summary>
    /// Starts at 1 and is raised by 0.1 in Update each time inspiracja changes.
    /// </summary>
    public float moraleModyfikator;
    public int morale;
    public int ludnosc;
    /// <summary>
    /// Fractional population that growth is applied to; ludnosc follows it in whole steps and
    /// trails it by up to one person.
    /// </summary>
    public float inProgres;
    /// <summary>
    /// Added to morale on each turn change; lowered by the tax and levy actions, raised by
    /// donations and by task 2, and its sign and size drive the tendent bar.
    /// </summary>
    public int tendencja;
    public string przerywnik;
    /// <summary>
    /// The level counters from here down to sluzbyKrolewskie are each raised by one in potwierdz
    /// when the matching effect is confirmed; the action methods branch on their exact values.
    /// </summary>
    public int podatki;
    public int pospoliteRuszenie;
    public int opiekaPubliczna;
    public int inspiracja;
    public int siecHandlowa;
    /// <summary>
    /// Multiplier for the one-off trade network payout in Update.
    /// </summary>
    public int liczbaSieci;
    public int darowizna;
    public int przesiedlenia;
    public int szkoleniaPraktyczne;
    /// <summary>
    /// Index 0 counts the civil free market skill and index 1 the military one.
    /// </summary>
    public int[] wolnyRynek;
    public int sluzbyKrolewskie;
    public string przerywnik3;
    /// <summary>
    /// Once-per-turn guards for the tax, levy and donation actions; each action checks uzyto before
    /// acting and calls uzycie afterwards.
    /// </summary>
    public OnePerTurn podatkowanie;
    public OnePerTurn callToArms;
    public OnePerTurn donation;
    /// <summary>
    /// Last seen inspiracja value, used to detect a change between frames.
    /// </summary>
    private int zapisanaInspiracja;
    /// <summary>
    /// Set after the trade network payout so that it is granted only once per instance.
    /// </summary>
    private bool cashOut;
    /// <summary>
    /// Turn number for which growth was last applied; growth runs whenever aktualnaTura differs
    /// from it.
    /// </summary>
    private int zapisanaTura;
    /// <summary>
    /// Set once the skill buttons are wired. Runtime AddListener calls do not change
    /// GetPersistentEventCount, so without this flag the listeners would be added again every
    /// frame.
    /// </summary>
    private bool podpietoUmiejetnosci;
    /// <summary>
    /// Skill points; potwierdz spends one per confirmed skill, and the confirm button stays hidden
    /// at zero.
    /// </summary>
    public int punkty;
    public Image tendent;
    public Vector3 pomoc;
    /// <summary>
    /// Chance values that sprawdzanieSzans normalises and clamps to -20..20; szanseWojskowe must be
    /// at least as long as this array, because both are walked with the same index.
    /// </summary>
    public float[] szanseCywilne;
    public float[] szanseWojskowe;
    public int maxLeczenie;
    public Button rozkazy;
    public GameObject wyborRozkazow;
    public Button[] mozliwosci;
    /// <summary>
    /// Progress needed for each of the tasks 0 to 4.
    /// </summary>
    public int[] trudnosc;
    /// <summary>
    /// How far the task 4 upgrade chain has advanced.
    /// </summary>
    public int licznikRozwiniec;
    /// <summary>
    /// Selected royal-service task; 5 means none, which matches the five task buttons 0 to 4.
    /// </summary>
    public int obecneZadanie;
    public Slider srodki;
    public Text srodkiText;
    public Slider postep;
    /// <summary>
    /// Progress towards the current task; Update copies it into the postep slider and
    /// rozpatrzenieZadania resets it to 0.
    /// </summary>
    public int licznikPostepu;
    public GameObject odsłonięcie;
    public GameObject puff;

    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Sets the starting values and wires the fixed buttons. Calling it a second time would add
    /// every listener again, so each click would then fire its handler twice.
    /// </summary>
    public void startPrzygody()
    {
        zaznaczona = 0;
        bazowo.ukonczone[numerGracza] = true;
        potwierdzenie.onClick.AddListener(potwierdz);
        vat.onClick.AddListener(podatkiPrzycisk);
        mandat.onClick.AddListener(ruszeniePrzycisk);
        zus.onClick.AddListener(darowniznaPrzycisk);
        rozkazy.onClick.AddListener(panelRozkazów);
        moraleModyfikator = 1;
        zapisanaInspiracja = 0;
        morale = 5;
        zapisanaTura = 1;
        ludnosc = 20;
        przyrost = 1.1f;
        // Growth starts from the starting population, so the first turn change gives 20 * 1.1 = 22
        // and ludnosc becomes 21.
        inProgres = ludnosc;
        maxLeczenie = 7;
        obecneZadanie = 5;
        wyjscieZOpisu.onClick.AddListener(wyjscie);
        // Each lambda passes a constant, so every task button keeps its own index.
        mozliwosci[0].onClick.AddListener(() => przyciskZadania(0));
        mozliwosci[1].onClick.AddListener(() => przyciskZadania(1));
        mozliwosci[2].onClick.AddListener(() => przyciskZadania(2));
        mozliwosci[3].onClick.AddListener(() => przyciskZadania(3));
        mozliwosci[4].onClick.AddListener(() => przyciskZadania(4));
    }

    // Update is called once per frame
    void Update()
    {
        // The skill buttons are wired here rather than in startPrzygody, and only once
        // umiejetnosci[0] exists.
        if (umiejetnosci[0])
        {
            // Wiring is skipped if the button already has listeners set in the inspector.
            if (umiejetnosci[0].ja.onClick.GetPersistentEventCount() == 0 && !podpietoUmiejetnosci)
            {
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
                podpietoUmiejetnosci = true;
            }
        }
        // Finds the turn manager through the parent Drzewka on the first frame in which it is
        // missing.
        if (!manadzerTury)
        {
            manadzerTury = GetComponentInParent<Drzewka>().manadzerTury;
        }

        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            // The confirm button shows only while the selected skill is not yet learned, its
            // prerequisites pass sprawdzanie and a point is left. potwierdz does not recheck the
            // prerequisites itself, so this visibility is what enforces them.
            if (!umiejetnosci[zaznaczona].ukonczone[numerGracza] && sprawdzanie(umiejetnosci[zaznaczona]) && punkty > 0)
            {
                potwierdzenie.gameObject.SetActive(true);
            }
            else
            {
                potwierdzenie.gameObject.SetActive(false);
            }
            moraleWartosc.value = morale;
            // Green above the neutral value 5, red below it, blue at exactly 5.
            if (morale > 5)
            {
                moraleColorek.color = new Color(0f, 255f, 0f);
            }
            else if (morale < 5)
            {
                moraleColorek.color = new Color(255f, 0f, 0f);
            }
            else if (morale == 5)
            {
                moraleColorek.color = new Color(0f, 20f / 255f, 190f / 255f);
            }

            // The cap is applied after the slider is set, so the slider shows the capped value
            // from the next frame on.
            if (morale > 10)
            {
                morale = 10;
            }
            ludnoscWartosc.text = "" + ludnosc;
            // Each action button is shown only while its skill level is above zero and its
            // once-per-turn guard is still unused.
            if (podatki == 0 || podatkowanie.uzyto || numerGracza != manadzerTury.aktualnyGracz)
            {
                vat.gameObject.SetActive(false);
            }
            else if (podatki > 0)
            {
                vat.gameObject.SetActive(true);
            }

            if (pospoliteRuszenie == 0 || callToArms.uzyto || numerGracza != manadzerTury.aktualnyGracz)
            {
                mandat.gameObject.SetActive(false);
            }
            else if (pospoliteRuszenie > 0)
            {
                mandat.gameObject.SetActive(true);
            }

            if (darowizna == 0 || donation.uzyto || numerGracza != manadzerTury.aktualnyGracz)
            {
                zus.gameObject.SetActive(false);
            }
            else if (darowizna > 0)
            {
                zus.gameObject.SetActive(true);
            }
        }

        // Any change of inspiracja, whatever its size, adds 0.1. potwierdz raises inspiracja by
        // one at a time, so each inspiration level is worth 0.1.
        if (inspiracja != zapisanaInspiracja)
        {
            moraleModyfikator += 0.1f;
            zapisanaInspiracja = inspiracja;
        }

        // One-off payout when the trade network level is exactly 2, credited to the player whose
        // turn it is. With liczbaSieci 3 that is 750 gold, 6 wood, 6 iron, 3 crystals and 3
        // jasnostal.
        if (siecHandlowa == 2 && !cashOut)
        {
            manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto += 250 * liczbaSieci;

            manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno += 2 * liczbaSieci;
            manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo += 2 * liczbaSieci;
            manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly += 1 * liczbaSieci;
            manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal += 1 * liczbaSieci;
            cashOut = true;
        }

        // Runs on each turn change for every instance, not only the active player's, because it
        // compares turn numbers rather than checking aktualnyGracz.
        if (zapisanaTura != manadzerTury.aktualnaTura)
        {
            morale += tendencja;
            inProgres *= przyrost;
            // At the cap ludnosc is set directly, and the loop below then adds nothing because 70
            // > 71 is false.
            if (inProgres > maxLudnosc)
            {
                inProgres = maxLudnosc;
                ludnosc = maxLudnosc;
            }
            // Raises ludnosc one step at a time until inProgres no longer exceeds ludnosc + 1, so
            // ludnosc never drops here. For ludnosc 21 and inProgres 24.2 it climbs to 24 and
            // stops, because 24.2 > 25 is false.
            while (true)
            {
                if (inProgres > ludnosc + 1)
                {
                    ludnosc++;
                }
                else
                {
                    break;
                }
            }
            zapisanaTura = manadzerTury.aktualnaTura;
        }

        // The bar is stretched vertically by tendencja, white when positive and red otherwise; a
        // negative value flips it and zero collapses it.
        if (tendencja > 0 && manadzerTury.aktualnyGracz == numerGracza)
        {
            tendent.color = new Color(255, 255, 255);
            tendent.transform.localScale = new Vector3(1, tendencja);
        }
        else if (manadzerTury.aktualnyGracz == numerGracza)
        {
            tendent.color = new Color(255, 0, 0);
            tendent.transform.localScale = new Vector3(1, tendencja);
        }

        if (sluzbyKrolewskie > 0)
        {
            for (int i = 0; i < mozliwosci.Length; i++)
            {
                mozliwosci[i].image.color = new Color(255, 255, 255);
            }
            // postep.value was set from licznikPostepu on the previous frame, and the slider
            // clamps it to its max, so reaching the difficulty means the counter has reached it.
            if (obecneZadanie < 5)
            {
                mozliwosci[obecneZadanie].image.color = new Color(0, 255, 0);
                postep.maxValue = trudnosc[obecneZadanie];
                if (postep.value >= trudnosc[obecneZadanie])
                {
                    // Progress beyond the difficulty is paid to this player as gold:
                    // licznikPostepu 12 against difficulty 10 gives 2 gold.
                    manadzerTury.gracze[numerGracza].złoto += licznikPostepu - trudnosc[obecneZadanie];
                    rozpatrzenieZadania(obecneZadanie);
                    postep.value = 0;
                    obecneZadanie = 5;
                }
            }
            else
            {
                // With no task selected the slider max is 1, so the progress shown is clamped to
                // at most 1.
                postep.maxValue = 1;
            }
            srodkiText.text = "" + srodki.value;
            postep.value = licznikPostepu;

        }
    }

    /// <summary>
    /// Closes the skill description for the active player. If an army is mid-move, it is also
    /// returned to its starting position, its travel cost is refunded and the movement manager's
    /// zniszczenie flag is set.
    /// </summary>
    public void wyjscie()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (manadzerTury.movMan.aktualnaArmia.isMoving)
            {
                manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
                manadzerTury.movMan.aktualnaArmia.movementPoints = manadzerTury.movMan.aktualnaArmia.movementPoints + manadzerTury.movMan.punktyNaPodroz;
                manadzerTury.movMan.aktualnaArmia.isMoving = false;
                manadzerTury.movMan.zniszczenie = true;
            }
            if (info.gameObject.activeSelf)
            {
                info.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows skill numer in the info panel and selects it; the selection drives the confirm button
    /// in Update and decides what potwierdz applies.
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
    /// Applies the selected skill by matching its efekt string. An efekt that matches no branch
    /// still marks the skill learned and spends a point.
    /// </summary>
    public void potwierdz()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (!umiejetnosci[zaznaczona].ukonczone[numerGracza] && punkty > 0)
            {
                if (umiejetnosci[zaznaczona].efekt == "Podatki")
                {
                    podatki++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "PospoliteRuszenie")
                {
                    pospoliteRuszenie++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "OpiekaPubliczna")
                {
                    opiekaPubliczna++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "Inspiracja")
                {
                    inspiracja++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "SiecHandlowa")
                {
                    siecHandlowa++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "Darowizna")
                {
                    darowizna++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "Przesiedlenia")
                {
                    przesiedlenia++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "SzkoleniaPraktyczne")
                {
                    szkoleniaPraktyczne++;
                }
                else if (umiejetnosci[zaznaczona].efekt == "WolnyRynekCywilny")
                {
                    wolnyRynek[0]++;
                    // Market counter = max(2, 7 - population / 5) with integer division, using the
                    // active player's population tree. Population 20 gives 3, 25 gives 2, and 70
                    // gives 2 because -7 is below 2.
                    if ((7 - (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc / 5)) > 2)
                    {
                        manadzerTury.wszystkieStolice[numerGracza].licznikRynku = 7 - (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc / 5);
                    }
                    else
                    {
                        manadzerTury.wszystkieStolice[numerGracza].licznikRynku = 2;
                    }
                }
                else if (umiejetnosci[zaznaczona].efekt == "WolnyRynekWojskowy")
                {
                    wolnyRynek[1]++;
                    // The military variant sets the counter only when it is 0, so a non-zero
                    // counter is left as it is.
                    if (manadzerTury.wszystkieStolice[numerGracza].licznikRynku == 0)
                    {
                        if ((7 - (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc / 5)) > 2)
                        {
                            manadzerTury.wszystkieStolice[numerGracza].licznikRynku = 7 - (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc / 5);
                        }
                        else
                        {
                            manadzerTury.wszystkieStolice[numerGracza].licznikRynku = 2;
                        }
                    }
                }
                else if (umiejetnosci[zaznaczona].efekt == "SluzbyKrolewskie")
                {
                    sluzbyKrolewskie++;
                    rozkazy.gameObject.SetActive(true);
                }
                // Closing the panel, marking the skill learned and spending a point happen for
                // every efekt.
                info.gameObject.SetActive(false);
                umiejetnosci[zaznaczona].ukonczone[numerGracza] = true;
                punkty--;
            }
        }
    }

    /// <summary>
    /// Tests a skill's prerequisites for this player: with alboAlbo any completed index in
    /// wymagania is enough, otherwise all must be completed. An empty wymagania gives false with
    /// alboAlbo and true without it. The result is false whenever it is not this player's turn.
    /// </summary>
    public bool sprawdzanie(Umiejetnosc obiektBadawczy)
    {
        bool result = false;
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (obiektBadawczy.alboAlbo)
            {
                for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
                {
                    if (umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone[numerGracza])
                    {
                        result = true;
                    }
                }
            }
            else
            {
                result = true;
                for (int i = 0; i < obiektBadawczy.wymagania.Length; i++)
                {
                    if (!umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone[numerGracza])
                    {
                        result = false;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Pays 50 gold per tax level per person, up to level 4: level 2 with 21 people gives 100 * 21
    /// = 2100 gold. Each use lowers tendencja by one and spends the turn's use. A level above 4
    /// pays nothing but still does both.
    /// </summary>
    public void podatkiPrzycisk()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            int doDodania = 0;
            if (podatki > 0 && !podatkowanie.uzyto)
            {
                if (podatki == 1)
                {
                    doDodania = 50;
                }
                else if (podatki == 2)
                {
                    doDodania = 100;
                }
                else if (podatki == 3)
                {
                    doDodania = 150;
                }
                else if (podatki == 4)
                {
                    doDodania = 200;
                }
                this.GetComponentInParent<Drzewka>().manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto += doDodania * ludnosc;
                tendencja--;
                podatkowanie.uzycie();
            }
        }
    }
    /// <summary>
    /// Adds free recruits to the active player's capital, scaled by population. The first tier
    /// applies at every level, the second from level 2 and the third from level 3. Levels 1 to 3
    /// lower tendencja by 2 and level 4 by 1. A level above 4 adds nothing but still spends the
    /// turn's use.
    /// </summary>
    public void ruszeniePrzycisk()
    {
        // doDodaniaJeden is scratch space; the three tier totals end up in doDodaniaDwa,
        // doDodaniaTsy and doDodaniaMisie.
        int doDodaniaJeden = 0;
        int doDodaniaDwa = 0;
        int doDodaniaTsy = 0;
        int doDodaniaMisie = 0;
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (pospoliteRuszenie > 0 && !callToArms.uzyto)
            {
                if (pospoliteRuszenie == 1)
                {
                    // First tier: population rounded down to a multiple of 3, then halved; 21
                    // people give 21 / 2 = 10.
                    doDodaniaJeden = ludnosc % 3;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 2;
                    doDodaniaDwa = doDodaniaJeden;
                    tendencja = tendencja - 2;
                }
                else if (pospoliteRuszenie == 2)
                {
                    doDodaniaJeden = ludnosc % 3;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 2;
                    doDodaniaDwa = doDodaniaJeden;

                    // Second tier: population rounded down to a multiple of 5, then divided by 5;
                    // 21 people give 20 / 5 = 4.
                    doDodaniaJeden = ludnosc % 5;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 5;
                    doDodaniaTsy = doDodaniaJeden;
                    tendencja = tendencja - 2;
                }
                else if (pospoliteRuszenie == 3)
                {
                    doDodaniaJeden = ludnosc % 3;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 2;
                    doDodaniaDwa = doDodaniaJeden;

                    doDodaniaJeden = ludnosc % 5;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 5;
                    doDodaniaTsy = doDodaniaJeden;

                    // Third tier: population rounded down to a multiple of 8, then divided by 7;
                    // 21 people give 16 / 7 = 2.
                    doDodaniaJeden = ludnosc % 8;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 7;
                    doDodaniaMisie = doDodaniaJeden;
                    tendencja = tendencja - 2;
                }
                else if (pospoliteRuszenie == 4)
                {
                    doDodaniaJeden = ludnosc % 3;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 2;
                    doDodaniaDwa = doDodaniaJeden;

                    doDodaniaJeden = ludnosc % 5;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 5;
                    doDodaniaTsy = doDodaniaJeden;

                    doDodaniaJeden = ludnosc % 8;
                    doDodaniaJeden = ludnosc - doDodaniaJeden;
                    doDodaniaJeden = doDodaniaJeden / 7;
                    doDodaniaMisie = doDodaniaJeden;
                    tendencja--;
                }
                manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.freeJeden += doDodaniaDwa;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.freeDwa += doDodaniaTsy;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.freeTsy += doDodaniaMisie;
                callToArms.uzycie();
            }
        }
    }
    /// <summary>
    /// Costs 2000 gold for +1 tendencja at level 1 or +2 at level 2. With less than 2000 gold, or
    /// at a level above 2, nothing is paid or gained, yet the turn's use is still spent.
    /// </summary>
    public void darowniznaPrzycisk()
    {

        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (darowizna > 0 && !donation.uzyto)
            {
                if (darowizna == 1)
                {
                    if (this.GetComponentInParent<Drzewka>().manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= 2000)
                    {
                        tendencja++;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= 2000;
                    }
                }
                else if (darowizna == 2)
                {
                    if (this.GetComponentInParent<Drzewka>().manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= 2000)
                    {
                        tendencja += 2;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= 2000;
                    }
                }
                donation.uzycie();
            }
        }
    }

    /// <summary>
    /// Normalises both chance tables, then clamps each entry into -20..20 and moves the cut-off
    /// amount onto other entries of the same table.
    /// </summary>
    public void sprawdzanieSzans()
    {
        bool poruszono = false;
        int nadmiar = 0;
        float powtorzenia = 0;


        // Each entry counts as 25 plus its value, and any gap from 100 is added to entry 0, so
        // with four entries the values then sum to zero. Example: [10, 0, 0, 0] totals 110, and
        // entry 0 becomes 0.
        for (int i = 0; i < szanseCywilne.Length; i++)
        {
            powtorzenia += szanseCywilne[i] + 25;
        }
        if (powtorzenia != 100)
        {
            szanseCywilne[0] += (100 - powtorzenia);
        }
        powtorzenia = 0;
        for (int i = 0; i < szanseWojskowe.Length; i++)
        {
            powtorzenia += szanseWojskowe[i] + 25;
        }
        if (powtorzenia != 100)
        {
            szanseWojskowe[0] += (100 - powtorzenia);
        }

        // h walks the length of the civil table but indexes both tables.
        for (int h = 0; h < szanseCywilne.Length; h++)
        {
            poruszono = false;
            if (szanseCywilne[h] > 20)
            {
                // The excess is truncated to a whole number. The first other entry that can take
                // all of it without passing 20 receives it, so [30, -10, -10, -10] becomes [20, 0,
                // -10, -10].
                nadmiar = (int)szanseCywilne[h] - 20;
                szanseCywilne[h] = 20;
                for (int i = 0; i < szanseCywilne.Length; i++)
                {
                    if (h != i && szanseCywilne[i] >= (-20) && szanseCywilne[i] + nadmiar <= 20)
                    {
                        szanseCywilne[i] += nadmiar;
                        poruszono = true;
                        break;
                    }
                }
                // If no single entry can take it, half the excess (integer division) goes to each
                // of at most two entries that fit. If none fits, the excess is dropped.
                if (!poruszono)
                {
                    for (int i = 0; i < szanseCywilne.Length; i++)
                    {
                        if (h != i && szanseCywilne[i] >= (-20) && szanseCywilne[i] + nadmiar / 2 <= 20)
                        {
                            szanseCywilne[i] += nadmiar / 2;
                            if (poruszono)
                            {
                                break;
                            }
                            else
                            {
                                poruszono = true;
                            }
                        }
                    }
                }
            }
            else if (szanseCywilne[h] < (-20))
            {
                // Mirrors the upper case: the shortfall below -20 is taken from the first other
                // entry that can lose it without going under -20, otherwise half of it from each
                // of up to two entries.
                nadmiar = (-20) - (int)szanseCywilne[h];
                szanseCywilne[h] = -20;

                for (int i = 0; i < szanseCywilne.Length; i++)
                {
                    if (h != i && szanseCywilne[i] - nadmiar >= (-20) && szanseCywilne[i] <= 20)
                    {
                        szanseCywilne[i] -= nadmiar;
                        poruszono = true;
                        break;
                    }
                }
                if (!poruszono)
                {
                    for (int i = 0; i < szanseCywilne.Length; i++)
                    {
                        if (h != i && szanseCywilne[i] - nadmiar / 2 >= (-20) && szanseCywilne[i] <= 20)
                        {
                            szanseCywilne[i] -= nadmiar / 2;
                            if (poruszono)
                            {
                                break;
                            }
                            else
                            {
                                poruszono = true;
                            }
                        }
                    }
                }
            }

            // Applies the same clamping to the military table at index h.
            poruszono = false;
            if (szanseWojskowe[h] > 20)
            {
                nadmiar = (int)szanseWojskowe[h] - 20;
                szanseWojskowe[h] = 20;

                for (int i = 0; i < szanseWojskowe.Length; i++)
                {
                    if (h != i && szanseWojskowe[i] >= (-20) && szanseWojskowe[i] + nadmiar <= 20)
                    {
                        szanseWojskowe[i] += nadmiar;
                        poruszono = true;
                        break;
                    }
                }
                if (!poruszono)
                {
                    for (int i = 0; i < szanseWojskowe.Length; i++)
                    {
                        if (h != i && szanseWojskowe[i] >= (-20) && szanseWojskowe[i] + nadmiar / 2 <= 20)
                        {
                            szanseWojskowe[i] += nadmiar / 2;
                            if (poruszono)
                            {
                                break;
                            }
                            else
                            {
                                poruszono = true;
                            }
                        }
                    }
                }
            }
            else if (szanseWojskowe[h] < (-20))
            {
                nadmiar = (-20) - (int)szanseWojskowe[h];
                szanseWojskowe[h] = -20;

                for (int i = 0; i < szanseWojskowe.Length; i++)
                {
                    if (h != i && szanseWojskowe[i] - nadmiar >= (-20) && szanseWojskowe[i] <= 20)
                    {
                        szanseWojskowe[i] -= nadmiar;
                        poruszono = true;
                        break;
                    }
                }
                if (!poruszono)
                {
                    for (int i = 0; i < szanseWojskowe.Length; i++)
                    {
                        if (h != i && szanseWojskowe[i] - nadmiar / 2 >= (-20) && szanseWojskowe[i] <= 20)
                        {
                            szanseWojskowe[i] -= nadmiar / 2;
                            if (poruszono)
                            {
                                break;
                            }
                            else
                            {
                                poruszono = true;
                            }
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Toggles the task selection panel for the active player.
    /// </summary>
    public void panelRozkazów()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (wyborRozkazow.activeSelf)
            {
                wyborRozkazow.gameObject.SetActive(false);
            }
            else
            {
                wyborRozkazow.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Selects task numer, or clears the selection back to 5 when the selected task is clicked
    /// again; licznikPostepu is kept across these changes.
    /// </summary>
    public void przyciskZadania(int numer)
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (obecneZadanie != numer)
            {
                obecneZadanie = numer;
            }
            else
            {
                obecneZadanie = 5;
            }
        }
    }
    /// <summary>
    /// Applies the reward for a completed task, then resets the progress counter and slider.
    /// </summary>
    public void rozpatrzenieZadania(int numer)
    {
        if (numer == 0)
        {
            // Task 0 weakens every neutral unit type at each level. Defence drops by one; once
            // defence is below zero, attack drops too, and once attack is below zero, initiative
            // also drops. The inner bound comes from the first type's atak array, so every type
            // needs at least that many levels.
            for (int i = 0; i < manadzerTury.neutrale.typyJednostek.Length; i++)
            {
                for (int j = 0; j < manadzerTury.neutrale.typyJednostek[0].atak.Length; j++)
                {
                    manadzerTury.neutrale.typyJednostek[i].obrona[j]--;
                    if (manadzerTury.neutrale.typyJednostek[i].obrona[j] < 0)
                    {
                        manadzerTury.neutrale.typyJednostek[i].atak[j]--;
                        if (manadzerTury.neutrale.typyJednostek[i].atak[j] < 0)
                        {
                            manadzerTury.neutrale.typyJednostek[i].inicjatywa[j]--;
                        }
                    }
                }
            }
        }
        else if (numer == 1)
        {
            // Task 1 reveals a random spot between minPunkt and maxPunkt. Each offset is a whole
            // number from 0 up to, but not including, the truncated width or height, and it is
            // added to minPunkt's position.
            float x = manadzerTury.movMan.minPunkt.transform.position.x;
            float y = manadzerTury.movMan.minPunkt.transform.position.y;
            int przesuniecie = 0;

            przesuniecie = (int)manadzerTury.movMan.maxPunkt.transform.position.x -
                (int)manadzerTury.movMan.minPunkt.transform.position.x;
            przesuniecie = Random.Range(0, przesuniecie);
            x = x + przesuniecie;

            przesuniecie = (int)manadzerTury.movMan.maxPunkt.transform.position.y -
                (int)manadzerTury.movMan.minPunkt.transform.position.y;
            przesuniecie = Random.Range(0, przesuniecie);
            y = y + przesuniecie;

            Vector3 odkrycie = new Vector3(x, y, 0);
            // The revealing object is given this player's number, a puff effect is spawned at the
            // same spot, and the camera moves there at z = -10.
            Instantiate(odsłonięcie, odkrycie, Quaternion.Euler(Vector3.zero)).GetComponent<Wizja>().numerGracza = numerGracza;
            Instantiate(puff, odkrycie, Quaternion.Euler(Vector3.zero));
            manadzerTury.movMan.Kamera.gameObject.transform.position = new Vector3(x, y, (-10));
        }
        else if (numer == 2)
        {
            tendencja++;
        }
        else if (numer == 3)
        {
            // Task 3 raises the capital's gold bonus by a truncated quarter: 10 becomes 12.
            float czescBonusu = manadzerTury.wszystkieStolice[numerGracza].statsy.bonusZloto * 0.25f;
            manadzerTury.wszystkieStolice[numerGracza].statsy.bonusZloto += (int)czescBonusu;
        }
        else if (numer == 4)
        {
            // Task 4 upgrades level 0 of the first unit type along a fixed chain. The first three
            // completions each apply a different upgrade, and the second and third also rename the
            // unit. Every later completion adds one attack and one defence.
            if (licznikRozwiniec == 0)
            {
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].obrazeniaMin[0] += 2;
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].zycie[0] += 7;
                licznikRozwiniec++;
            }
            else if (licznikRozwiniec == 1)
            {
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].nazwa[0] = "Piechur";
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].inicjatywa[0]++;
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].predkosc[0] += 2;
                licznikRozwiniec++;
            }
            else if (licznikRozwiniec == 2)
            {
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].nazwa[0] = "Zaprzysiężony";
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].obrazeniaMin[0] += 5;
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].obrazeniaMaks[0] += 5;
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].kryt[0] += 15;
                licznikRozwiniec++;
            }
            else
            {
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].atak[0]++;
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[0].obrona[0]++;
            }
        }
        licznikPostepu = 0;
        postep.value = 0;
        postep.maxValue = 1;
    }
}
