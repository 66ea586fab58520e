/*
 * Runs one turn-based tactical battle between two five-slot unit arrays, armiaAtakujaca and
 * armiaBroniaca, on one of the fields in polaWalki. rozpoczecieWalki places the units, sets each
 * slot's front-soldier health (zycko), sorts a ten-entry initiative order and hands the first turn
 * to KolejnyWInicjatywie. Every frame, Update refreshes the slot panels, turns health at or below
 * zero into lost soldiers, runs AI units after a delay, and calls koniecWalki once one side has no
 * occupied slot and no dialog is holding the battle open. atakobrona resolves a strike and its
 * counter, then passes the turn. koniecWalki tallies supply losses, experience and faction-tree
 * rewards, then clears the shared fields. Indices 0–4 mean attacker slots and 5–9 mean defender
 * slot minus 5; numerWWalce, kolejnoscWInicjatywie, shields, wyleczKogo and numeryCeli all use
 * this scheme.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManadzerWalki : MonoBehaviour
{
    public int numerTury;
    public float delayIle;
    /// <summary>
    /// When szach is above zero and a pvp battle wipes out the defending army, koniecWalki calls
    /// manadzerTury.wygrałes(); koniecWalki then sets szach back to 0.
    /// </summary>
    public float speed; public int szach;
    public float mnoznikSpeedu;
    /// <summary>
    /// GameObjects of the attacking and defending armies, read through their Armia component (and
    /// NeutralArmii for bruni in non-pvp battles). koniecWalki sets both to null, so they must be
    /// assigned again before the next battle, because atakobrona reads bonuses from them.
    /// </summary>
    public GameObject atakuje, bruni;
    public PoleWalki[] polaWalki;
    public int obecnePole;
    public GameObject miejsceZaczecia;
    public int numerPolaWalki;
    public Transform miejsceWalki;
    /// <summary>
    /// Both arrays are indexed 0–4 directly in several places, and defender slots are also
    /// addressed as i + 5. Both must therefore hold five slots and match atak, obrona and half of
    /// shields in length.
    /// </summary>
    public OddziałJednostek[] armiaAtakujaca;
    public OddziałJednostek[] armiaBroniaca;
    public int[] numerek;
    public KameraControl kamerka;
    /// <summary>
    /// Set once in rozpoczecieWalki to the field centre at z = -10. Update writes it back to the
    /// camera every frame while walka is true, so the camera stays fixed during the battle.
    /// </summary>
    private Vector3 pozycjaKamery;
    public MovementManager movMan;
    public DialogManadz dialogManadzer;
    public bool walka;
    public bool neutralna;
    public bool warunekNaKoniecAtak;
    public bool warunekNaKoniecObrona;
    public bool graczWygral;
    /// <summary>
    /// One panel per slot, parallel to the two armies. Each panel shows the soldier count, a health
    /// bar and a bar for health above base.
    /// </summary>
    public LiczbaJednostek[] atak, obrona;
    /// <summary>
    /// Ten shield icons: index i for attacker slot i and i + 5 for defender slot i.
    /// </summary>
    public GameObject[] shields;
    public OddziałJednostek obecnaJednostka;
    public bool poruszanie;
    public Vector3 target;
    /// <summary>
    /// Unit indices in descending initiative order. Entries of 5 or more refer to defender slot
    /// entry − 5. Empty slots stay in the list and are skipped when their turn comes.
    /// </summary>
    public int[] kolejnoscWInicjatywie;
    /// <summary>
    /// Position in kolejnoscWInicjatywie. It is set to -1 at battle start so that the first
    /// increment in KolejnyWInicjatywie lands on 0.
    /// </summary>
    public int aktualnyNumer;
    public string przerwa;
    /// <summary>
    /// Scratch arrays sorted together in ustawianieInicjatywy. numer is then handed over as
    /// kolejnoscWInicjatywie, which is the same array object and not a copy.
    /// </summary>
    public int[] wartosci, numer;
    public Button skip;
    public Button umiejetnosc;
    public Button def;
    public Color kolorAtaku, kolorObrony;
    /// <summary>
    /// Becomes true when a unit finishes moving with an enemy in range (koniecTury) or when an
    /// attack is refused. Update's AI strike branch only runs while it is true.
    /// </summary>
    public bool fazaAtaku;
    /// <summary>
    /// Gap between attack and defence values at 0.05 per point. atakobrona uses it to scale both
    /// the strike and the counter.
    /// </summary>
    private float mnoznik;
    public float obrazeniaAtak;
    public float obrazeniaObrona;
    public MusicManadzer muzyka;
    public GameObject dmgEfect;
    /// <summary>
    /// Set during atakobrona when the target is allowed, and reset to false at the end of every
    /// atakobrona. While it is false, no damage is dealt.
    /// </summary>
    public bool mozna;
    public bool nieZaatakowano;
    /// <summary>
    /// When true, the attacker takes no counter damage. atakobrona sets it for ranged hits and
    /// clears it before returning.
    /// </summary>
    public bool zasiegowy;
    public string przerywnik;
    public GameObject podsumowanieWalki;
    public Text zwyciestwoPorazka, walczyloAtak, walczyloObrona, stratyAtak, stratyObrony, pozostaloAtak, pozostaloObrona, doswiadczenieAtak, doswiadczenieObrona;
    public int supplyAtak;
    public int supplyObrona;
    public Button przyciskOk;
    public int supplyPoAtak, supplyPoObrona, liczebnoscAtak, liczebnoscObrona;
    public GameObject kratka;
    /// <summary>
    /// Toggled by the ability button. Update tints that button green while it is set, and
    /// KolejnyWInicjatywie clears it at every turn change.
    /// </summary>
    public bool leczenie;
    public GameObject leczenieEfekt;
    public bool kryt;
    private int losowosc;
    public GameObject tarczka;
    /// <summary>
    /// Where the current unit stood when its turn began. The defend and ability actions move it
    /// back here.
    /// </summary>
    public Vector3 pozycjaStart;
    public OddziałJednostek cel;
    public GameObject szukacz;
    public float miedzyTurami;
    private float licznik;
    public GameObject ładowanie;
    private bool checker;
    public TurnAndGame manadzerTury;
    public Image current;
    public Text liczbaObecna;
    public bool znalezione;
    /// <summary>
    /// Seconds an AI unit may take. Update counts it down and forces akcjaObrony at zero.
    /// KolejnyWInicjatywie sets it to 6 − mnoznikSpeedu, so a speed multiplier of 2 gives 4
    /// seconds.
    /// </summary>
    public float limit;
    public bool zniszczenie;
    /// <summary>
    /// Counters for the battle summary and faction rewards. rozpoczecieWalki zeroes them, Update's
    /// casualty loop fills them, and koniecWalki reads them.
    /// </summary>
    public int ranneJednostkiAtak, ranneJednostkiObrona;
    public int poleglePrzywolance, polegleJednostki, poleglePrzebite, poległeDusze, kosztPolegly, straconeZaopatrzenie;
    /// <summary>
    /// Scratch values: one fresh soldier's health after the morale adjustment, and one unit's
    /// initiative after the morale modifier.
    /// </summary>
    private int faktyczneZycko, faktycznaInicjatywa;
    private double malaPomoc;
    private int drugaPomoc, losowanie;
    public GameObject statusGraf;
    public Text iloscNaStatusie;
    /// <summary>
    /// First index of the AI healer's own side: 0 for attackers, 5 for defenders.
    /// </summary>
    public int pooooomoc;
    public bool pvp, zasiegAtaku;
    public KratkaWalki odKogo;
    public string log;
    /// <summary>
    /// Countdown in seconds before an AI unit acts. It is reset to delayIle at each AI turn and
    /// decremented only while an AI unit is current.
    /// </summary>
    public float delay;
    /// <summary>
    /// An AI healer's pending heal and its target in the 0–9 index scheme. Update carries out the
    /// heal once delay runs out.
    /// </summary>
    public bool wylecz; public int wyleczKogo;
    /// <summary>
    /// Set for an AI unit that starts its turn locked in melee. Update then strikes its
    /// wiazacaJednostka instead of moving.
    /// </summary>
    public bool zwiazany;
    public BattleLog zapiski;
    /// <summary>
    /// While false, rozpoczecieWalki sets obrot on every defending unit. koniecWalki puts it back
    /// to false after each battle.
    /// </summary>
    public bool odPrawejDoLewej;
    /// <summary>
    /// While true, the end-of-battle checks in Update and KolejnyWInicjatywie are skipped, so the
    /// fight goes on even with one side empty.
    /// </summary>
    public bool innyCel;
    public bool dialogStop;
    /// <summary>
    /// Set when a Las upgrade already turned the defender's losses into unit experience. It
    /// suppresses the usual hero experience once and is reset right after.
    /// </summary>
    bool nieExp;
    Armia tymczasowe;

    // Start is called before the first frame update
    void Start()
    {
        // movMan must be found first, because the camera controller is taken from movMan.Kamera at
        // the end of Start. The button listeners are added only here, once.
        movMan = FindObjectOfType<MovementManager>();
        skip.onClick.AddListener(przyciskNaSkip);
        muzyka = FindObjectOfType<MusicManadzer>();
        przyciskOk.onClick.AddListener(przyciskOkay);
        umiejetnosc.onClick.AddListener(przyciskUmiejetnosci);
        def.onClick.AddListener(akcjaObrony);
        // licznik starts from miedzyTurami.
        licznik = miedzyTurami;
        kamerka = movMan.Kamera.GetComponent<KameraControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's null check on the object. The dialog manager is searched for every frame until
        // one exists, since the end-of-battle checks read dialogManadzer.not.
        if (dialogManadzer == false) { dialogManadzer = FindObjectOfType<DialogManadz>(); }
        if (leczenie == true)
        {
            // The ability button shows green while healing is armed and white otherwise.
            umiejetnosc.image.color = new Color(0, 255, 0);
        }
        else
        {
            umiejetnosc.image.color = new Color(255, 255, 255);
        }
        if (obecnaJednostka != null)
        {
            // The shield icons are only refreshed while the current unit occupies a live slot
            // (poziomJednostki not 0).
            if (obecnaJednostka.poziomJednostki != 0)
            {
                for (int i = 0; i < armiaAtakujaca.Length; i++)
                {
                    if (armiaAtakujaca[i].shield == true)
                    {
                        shields[i].gameObject.SetActive(true);
                    }
                    if (armiaAtakujaca[i].shield == false)
                    {
                        shields[i].gameObject.SetActive(false);
                    }
                    if (armiaBroniaca[i].shield == true)
                    {
                        shields[i + 5].gameObject.SetActive(true);
                    }
                    if (armiaBroniaca[i].shield == false)
                    {
                        shields[i + 5].gameObject.SetActive(false);
                    }
                }
            }
        }
        if (walka == true && obecnaJednostka != null)
        {
            // The camera stays locked and pinned to the field centre for as long as a battle runs.
            movMan.Kamera.GetComponent<KameraControl>().blokadaRuchu = true;
            kamerka.gameObject.transform.position = pozycjaKamery;

            if (obecnaJednostka.AIkontrolled == true)
            {
                // Both timers run only on AI turns. delay gates the AI action below, and limit is
                // the hard cap.
                delay -= Time.deltaTime;
                limit -= Time.deltaTime;
                if (limit <= 0)
                {
                    // akcjaObrony also passes the turn, so an AI unit that never finds a move or
                    // target still ends its turn when limit reaches zero.
                    akcjaObrony();
                }
            }
            current.sprite = obecnaJednostka.typ.portret[obecnaJednostka.frakcja];
            liczbaObecna.text = "" + obecnaJednostka.liczebność;
            // A current unit whose slot was emptied (for example by a counter-attack) is skipped
            // at once.
            if (obecnaJednostka.poziomJednostki == 0 && walka == true)
            {
                KolejnyWInicjatywie();
            }
            // When the unit is beyond PunktMaks and short of PunktMin on both axes of the current
            // field, it is made to defend, which also ends its turn.
            if (obecnaJednostka.transform.position.x > polaWalki[numerPolaWalki].PunktMaks.transform.position.x && obecnaJednostka.transform.position.y > polaWalki[numerPolaWalki].PunktMaks.transform.position.y && obecnaJednostka.transform.position.x < polaWalki[numerPolaWalki].PunktMin.transform.position.x && obecnaJednostka.transform.position.y < polaWalki[numerPolaWalki].PunktMin.transform.position.y)
            {
                akcjaObrony();
            }

            // The ability button is offered only to level 2 units of faction 0. The block below
            // then hides it again for AI turns or outside a battle.
            if (obecnaJednostka.poziomJednostki == 2 && obecnaJednostka.frakcja == 0)
            {
                umiejetnosc.gameObject.SetActive(true);
            }
            if (obecnaJednostka.poziomJednostki != 2 || obecnaJednostka.frakcja != 0)
            {
                umiejetnosc.gameObject.SetActive(false);
            }
            if (obecnaJednostka.AIkontrolled == true || walka == false)
            {
                def.gameObject.SetActive(false);
                umiejetnosc.gameObject.SetActive(false);
            }
            else if (obecnaJednostka.AIkontrolled == false && obecnaJednostka.numerWWalce < 5 && walka == true)
            {
                 // Human units in attacker slots (numerWWalce below 5) get the battle UI and the
                 // defend button.
                 movMan.UIwalki.gameObject.SetActive(true);
                def.gameObject.SetActive(true);
            }
            for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                // Each pass removes one soldier and refills zycko with a fresh soldier's health,
                // so a single big hit can cost several soldiers. With a per-soldier health of 10
                // and zycko at -25, three passes run (−15, −5, then 5) and three soldiers are
                // lost. When the count reaches 0, the slot is emptied, its panel is hidden and
                // poWalce is called.
                while (armiaAtakujaca[i].poziomJednostki != 0 && walka == true && armiaAtakujaca[i].zycko <= 0)
                {
                    faktyczneZycko = armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja];
                    
                    polegleJednostki++;
                    straconeZaopatrzenie += armiaAtakujaca[i].typ.zaopatrzenie[armiaAtakujaca[i].frakcja];
                    kosztPolegly += armiaAtakujaca[i].typ.koszt[armiaAtakujaca[i].frakcja];
                    if (armiaAtakujaca[i].AIkontrolled == false)
                    {
                        if (manadzerTury.gracze[armiaAtakujaca[i].numerGracza].frakcja == "Ludzie")
                        {
                            // For a human "Ludzie" player, each morale point above 5 adds one
                            // health to the new soldier and each point below 5 removes one. Morale
                            // 7 gives +2 and morale 3 gives −2. The result is floored at 1.
                            if (manadzerTury.gracze[armiaAtakujaca[i].numerGracza].drzewka.ludzieDrzewo[armiaAtakujaca[i].numerGracza].morale > 5)
                            { faktyczneZycko += manadzerTury.gracze[armiaAtakujaca[i].numerGracza].drzewka.ludzieDrzewo[armiaAtakujaca[i].numerGracza].morale - 5; }
                            else { faktyczneZycko -= 5 - manadzerTury.gracze[armiaAtakujaca[i].numerGracza].drzewka.ludzieDrzewo[armiaAtakujaca[i].numerGracza].morale; }
                            if (faktyczneZycko <= 0) { faktyczneZycko = 1; }
                        }
                        // Under the Mroczni ZywiOrazMartwi upgrade, lost level 2 and level 3
                        // faction 1 soldiers are counted for resurrection in koniecWalki.
                        if (manadzerTury.gracze[armiaAtakujaca[i].numerGracza].frakcja == "Mroczni" && manadzerTury.gracze[armiaAtakujaca[i].numerGracza].drzewka.mroczniDrzewo[armiaAtakujaca[i].numerGracza].ZywiOrazMartwi > 0)
                        {
                            if (armiaAtakujaca[i].poziomJednostki == 2 && armiaAtakujaca[i].frakcja == 1)
                            {
                                poleglePrzebite++;
                            }
                            if (armiaAtakujaca[i].poziomJednostki == 3 && armiaAtakujaca[i].frakcja == 1)
                            {
                                poległeDusze++;
                            }
                        }
                    }
                    // Lost faction 1 level 1 soldiers are counted whoever controls them.
                    // koniecWalki uses this count for the bezWytchnienia point refund.
                    if (armiaAtakujaca[i].frakcja == 1 && armiaAtakujaca[i].poziomJednostki == 1) { poleglePrzywolance++; }
                    armiaAtakujaca[i].zycko += faktyczneZycko;
                    armiaAtakujaca[i].liczebność -= 1;
                    if (armiaAtakujaca[i].liczebność <= 0)
                    {
                        armiaAtakujaca[i].poziomJednostki = 0;
                        atak[i].gameObject.SetActive(false);
                        armiaAtakujaca[i].poWalce();
                    }
                }
                while (armiaBroniaca[i].poziomJednostki != 0 && walka == true && armiaBroniaca[i].zycko <= 0)
                {
                    // The same casualty handling, for the defending slots.
                    faktyczneZycko = armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                    polegleJednostki++;
                    straconeZaopatrzenie += armiaBroniaca[i].typ.zaopatrzenie[armiaBroniaca[i].frakcja];
                    kosztPolegly += armiaBroniaca[i].typ.koszt[armiaBroniaca[i].frakcja];
                    if (armiaBroniaca[i].AIkontrolled == false)
                    {
                        if (manadzerTury.gracze[armiaBroniaca[i].numerGracza].frakcja == "Ludzie")
                        {
                            if (manadzerTury.gracze[armiaBroniaca[i].numerGracza].drzewka.ludzieDrzewo[armiaBroniaca[i].numerGracza].morale > 5)
                            { faktyczneZycko += manadzerTury.gracze[armiaBroniaca[i].numerGracza].drzewka.ludzieDrzewo[armiaBroniaca[i].numerGracza].morale - 5; }
                            else { faktyczneZycko -= 5 - manadzerTury.gracze[armiaBroniaca[i].numerGracza].drzewka.ludzieDrzewo[armiaBroniaca[i].numerGracza].morale; }
                            if (faktyczneZycko <= 0) { faktyczneZycko = 1; }
                        }
                        if (manadzerTury.gracze[armiaBroniaca[i].numerGracza].frakcja == "Mroczni" && manadzerTury.gracze[armiaBroniaca[i].numerGracza].drzewka.mroczniDrzewo[armiaBroniaca[i].numerGracza].ZywiOrazMartwi > 0)
                        {
                            if (armiaBroniaca[i].poziomJednostki == 2 && armiaBroniaca[i].frakcja == 1)
                            {
                                poleglePrzebite++;
                            }
                            if (armiaBroniaca[i].poziomJednostki == 3 && armiaBroniaca[i].frakcja == 1)
                            {
                                poległeDusze++;
                            }
                        }
                    }
                    if (armiaBroniaca[i].frakcja == 1 && armiaBroniaca[i].poziomJednostki == 1) { poleglePrzywolance++; }
                    armiaBroniaca[i].zycko += faktyczneZycko;
                    armiaBroniaca[i].liczebność -= 1;
                    if (armiaBroniaca[i].liczebność <= 0)
                    {
                        armiaBroniaca[i].poziomJednostki = 0;
                        obrona[i].gameObject.SetActive(false);
                        armiaBroniaca[i].poWalce();
                    }
                }
            }
            if (innyCel == false)
            {
                // The battle ends when every slot on either side is empty. An active dialog
                // (dialogManadzer.not) or dialogStop postpones this.
                if ((armiaAtakujaca[0].poziomJednostki == 0 && armiaAtakujaca[1].poziomJednostki == 0 && armiaAtakujaca[2].poziomJednostki == 0 && armiaAtakujaca[3].poziomJednostki == 0 && armiaAtakujaca[4].poziomJednostki == 0) || (armiaBroniaca[0].poziomJednostki == 0 && armiaBroniaca[1].poziomJednostki == 0 && armiaBroniaca[2].poziomJednostki == 0 && armiaBroniaca[3].poziomJednostki == 0 && armiaBroniaca[4].poziomJednostki == 0))
                {
                    if (dialogManadzer.not == false && dialogStop == false)
                    {
                        koniecWalki();
                        muzyka.dzwiek(4);
                    }
                }
            }
            for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                atak[i].liczba.text = "" + armiaAtakujaca[i].liczebność;
                // The health bar's maximum is one soldier's base health. The second bar shows only
                // health above that base, so zycko 14 against base 10 shows 4 on a bar whose
                // maximum is 14.
                atak[i].pasekZycia.maxValue = armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja];
                atak[i].pasekZycia.value = armiaAtakujaca[i].zycko;
                atak[i].pasekTarczy.maxValue = armiaAtakujaca[i].zycko;
                if (armiaAtakujaca[i].zycko > armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja])
                {
                    atak[i].pasekTarczy.value = armiaAtakujaca[i].zycko - armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja];
                }
                else if (armiaAtakujaca[i].zycko <= armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja])
                {
                    atak[i].pasekTarczy.value = 0;
                }
                atak[i].gameObject.GetComponent<Image>().color = kolorAtaku;

                obrona[i].liczba.text = "" + armiaBroniaca[i].liczebność;
                obrona[i].pasekZycia.maxValue = armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                obrona[i].pasekZycia.value = armiaBroniaca[i].zycko;
                obrona[i].pasekTarczy.maxValue = armiaBroniaca[i].zycko;
                if (armiaBroniaca[i].zycko > armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja])
                {
                    obrona[i].pasekTarczy.value = armiaBroniaca[i].zycko - armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                }
                else if (armiaBroniaca[i].zycko <= armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja])
                {
                    obrona[i].pasekTarczy.value = 0;
                }
                obrona[i].gameObject.GetComponent<Image>().color = kolorObrony;
            }

            if (delay < 0)
            {
                // An AI unit locked in melee strikes its partner only when the two are closer than
                // 1.5 units.
                if (zwiazany == true && obecnaJednostka.wiazacaJednostka != null)
                {
                    if (manadzerTury.obliczanieOdleglosci(obecnaJednostka.gameObject.transform.position, obecnaJednostka.wiazacaJednostka.gameObject.transform.position) < 1.5f)
                    {
                        atakobrona(obecnaJednostka, obecnaJednostka.wiazacaJednostka);
                    }
                }
                else if (wylecz == true)
                {
                    // The heal target's current tile does the healing: slots 0–4 are attackers and
                    // 5–9 are defenders.
                    if (wyleczKogo < 5)
                    {
                        armiaAtakujaca[wyleczKogo].obecnaKratka.leczonko();
                    }
                    else if (wyleczKogo < 10)
                    {
                        armiaBroniaca[wyleczKogo - 5].obecnaKratka.leczonko();
                    }
                }
                if (obecnaJednostka.AIkontrolled == true)
                {
                    // During the move phase, an AI mover whose recorded opponent is the unit
                    // itself has that opponent cleared and movement restarted.
                    if(fazaAtaku == false && obecnaJednostka.probiusz.przeciwnik == obecnaJednostka.gameObject)
                    {
                        obecnaJednostka.probiusz.movement = true;
                        obecnaJednostka.probiusz.przeciwnik = null;
                    }
                    else if (fazaAtaku == true && obecnaJednostka.zasieg.przeciwnikWZasiegu == true)
                    {
                        // The AI strikes the first living target listed in numeryCeli that lies
                        // within the unit type's range plus 0.5. Only the first five entries are
                        // checked. The loop breaks after one strike because atakobrona has already
                        // passed the turn.
                        for (int i = 0; i < armiaAtakujaca.Length; i++)
                        {
                            if (obecnaJednostka.zasieg.numeryCeli[i] < 5)
                            {
                                if (armiaAtakujaca[obecnaJednostka.zasieg.numeryCeli[i]].zycko > 0 && armiaAtakujaca[obecnaJednostka.zasieg.numeryCeli[i]].poziomJednostki > 0)
                                {
                                    if (obecnaJednostka.probiusz.obliczanieOdleglosci(obecnaJednostka.transform.position, armiaAtakujaca[obecnaJednostka.zasieg.numeryCeli[i]].transform.position) < obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja] + 0.5f)
                                    {
                                        atakobrona(obecnaJednostka, armiaAtakujaca[obecnaJednostka.zasieg.numeryCeli[i]]);
                                        break;
                                    }
                                }
                            }
                            else if (obecnaJednostka.zasieg.numeryCeli[i] < 10)
                            {
                                if (armiaBroniaca[obecnaJednostka.zasieg.numeryCeli[i] - 5].zycko > 0 && armiaBroniaca[obecnaJednostka.zasieg.numeryCeli[i] - 5].poziomJednostki > 0)
                                {
                                    if (obecnaJednostka.probiusz.obliczanieOdleglosci(obecnaJednostka.transform.position, armiaBroniaca[obecnaJednostka.zasieg.numeryCeli[i] - 5].transform.position) < obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja] + 0.5f)
                                    {
                                        atakobrona(obecnaJednostka, armiaBroniaca[obecnaJednostka.zasieg.numeryCeli[i] - 5]);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        if (poruszanie == true)
        {
            // Moves the current unit toward target at speed × mnoznikSpeedu units per second,
            // frame by frame.
            obecnaJednostka.transform.position = Vector3.MoveTowards(obecnaJednostka.transform.position, target, Time.deltaTime * speed * mnoznikSpeedu);
        }
        if (Input.GetKey(KeyCode.Tab) == true && walka == true)
        {
            // Holding Tab hides the panels of every occupied slot and the battle UI. Releasing it
            // shows them again.
            for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                if (armiaAtakujaca[i].poziomJednostki != 0)
                {
                    atak[i].gameObject.SetActive(false);
                }
                if (armiaBroniaca[i].poziomJednostki != 0)
                {
                    obrona[i].gameObject.SetActive(false);
                }
            }
            movMan.UIwalki.gameObject.SetActive(false);
        }
        else
        if (walka == true)
        {
            for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                if (armiaAtakujaca[i].poziomJednostki != 0)
                {
                    atak[i].gameObject.SetActive(true);
                }
                if (armiaBroniaca[i].poziomJednostki != 0)
                {
                    obrona[i].gameObject.SetActive(true);
                }
            }
            movMan.UIwalki.gameObject.SetActive(true);
        }
        // The D key lets a human unit defend, as the button does.
        if (Input.GetKeyDown(KeyCode.D) == true && walka == true && obecnaJednostka.AIkontrolled == false)
        {
            akcjaObrony();
        }
    }

    /// <summary>
    /// Sets up and starts the battle on field numerPola. Order matters: the supply totals are taken
    /// before any casualty for the summary's loss figures, and aktualnyNumer must be -1 before the
    /// first KolejnyWInicjatywie call.
    /// </summary>
    public void rozpoczecieWalki(int numerPola)
    {
        obecnePole = numerPola;
        kamerka.blokadaRuchu = true;
        zniszczenie = false;
        walka = true;
        // Initiative is sorted before units are placed, and it includes empty slots. Those are
        // skipped when their turn comes.
        ustawianieInicjatywy();
        liczebnoscAtak = 0;
        liczebnoscObrona = 0;
        polaWalki[numerPola].RozpoczecieWalki();
        // These starting totals are compared with the after-battle totals in koniecWalki. For
        // example, 60 before and 45 after means 15 lost.
        supplyAtak = liczenieZaopatrzenia(armiaAtakujaca);
        liczebnoscAtak = liczenieLiczebnosci(armiaAtakujaca);
        walczyloAtak.text = "" + supplyAtak;
        supplyObrona = liczenieZaopatrzenia(armiaBroniaca);
        liczebnoscObrona = liczenieLiczebnosci(armiaBroniaca);
        walczyloObrona.text = "" + supplyObrona;
        poleglePrzywolance = 0; poleglePrzebite = 0; polegleJednostki = 0; poległeDusze = 0; kosztPolegly = 0; ranneJednostkiAtak = 0; ranneJednostkiObrona = 0; straconeZaopatrzenie = 0;
        numerTury = 1;
        // The world-map UI stays hidden until the player dismisses the summary (przyciskOkay).
        for (int i = 0; i < movMan.UI.Length; i++)
        {
            movMan.UI[i].gameObject.SetActive(false);
        }
        pozycjaKamery = new Vector3(polaWalki[numerPola].środekPlanszy.gameObject.transform.position.x, polaWalki[numerPola].środekPlanszy.gameObject.transform.position.y, -10);
        kamerka.gameObject.transform.position = pozycjaKamery;
        for (int i = 0; i < armiaAtakujaca.Length; i++)
        {
            if (armiaAtakujaca[i].poziomJednostki != 0)
            {
                // Each occupied slot is moved to its spawn point on the field and prepared with
                // przedWalka. Its zycko is then set to one soldier's health, adjusted by morale as
                // in Update's casualty loop.
                armiaAtakujaca[i].gameObject.transform.position = polaWalki[numerPola].miejscaNaAtakujace[i].gameObject.transform.position;
                armiaAtakujaca[i].przedWalka();
                faktyczneZycko = armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja];
                if (armiaAtakujaca[i].AIkontrolled == false)
                {
                    if (manadzerTury.gracze[armiaAtakujaca[i].numerGracza].frakcja == "Ludzie")
                    {
                        if (manadzerTury.gracze[armiaAtakujaca[i].numerGracza].drzewka.ludzieDrzewo[armiaAtakujaca[i].numerGracza].morale > 5)
                        { faktyczneZycko += manadzerTury.gracze[armiaAtakujaca[i].numerGracza].drzewka.ludzieDrzewo[armiaAtakujaca[i].numerGracza].morale - 5; }
                        else { faktyczneZycko -= 5 - manadzerTury.gracze[armiaAtakujaca[i].numerGracza].drzewka.ludzieDrzewo[armiaAtakujaca[i].numerGracza].morale; }
                        if (faktyczneZycko <= 0) { faktyczneZycko = 1; }
                    }
                }
                // Unit types flagged tarczaNaStart begin the battle shielded. A shield stops
                // shooter damage and is lost to any melee hit.
                if (armiaAtakujaca[i].typ.tarczaNaStart[armiaAtakujaca[i].frakcja] == true)
                {
                    armiaAtakujaca[i].shield = true;
                }
                armiaAtakujaca[i].zycko = faktyczneZycko;
                atak[i].gameObject.SetActive(true);
                // The panel follows the unit's punktŚledzia marker.
                atak[i].Śledz = armiaAtakujaca[i].punktŚledzia;
            }
        }
        for (int i = 0; i < armiaBroniaca.Length; i++)
        {
            if (armiaBroniaca[i].poziomJednostki != 0)
            {
                armiaBroniaca[i].gameObject.transform.position = polaWalki[numerPola].miejscaNaBroniace[i].gameObject.transform.position;
                // Defending units are flipped unless odPrawejDoLewej was set for this battle.
                if (odPrawejDoLewej == false)
                {
                    armiaBroniaca[i].obrot = true;
                }
                armiaBroniaca[i].przedWalka();
                faktyczneZycko = armiaBroniaca[i].typ.zycie[armiaBroniaca[i].frakcja];
                if (armiaBroniaca[i].AIkontrolled == false)
                {
                    if (manadzerTury.gracze[armiaBroniaca[i].numerGracza].frakcja == "Ludzie")
                    {
                        if (manadzerTury.gracze[armiaBroniaca[i].numerGracza].drzewka.ludzieDrzewo[armiaBroniaca[i].numerGracza].morale > 5)
                        { faktyczneZycko += manadzerTury.gracze[armiaBroniaca[i].numerGracza].drzewka.ludzieDrzewo[armiaBroniaca[i].numerGracza].morale - 5; }
                        else { faktyczneZycko -= 5 - manadzerTury.gracze[armiaBroniaca[i].numerGracza].drzewka.ludzieDrzewo[armiaBroniaca[i].numerGracza].morale; }
                        if (faktyczneZycko <= 0) { faktyczneZycko = 1; }
                    }
                }
                if (armiaBroniaca[i].typ.tarczaNaStart[armiaBroniaca[i].frakcja] == true)
                {
                    armiaBroniaca[i].shield = true;
                }
                armiaBroniaca[i].zycko = faktyczneZycko;
                obrona[i].gameObject.SetActive(true);
                obrona[i].Śledz = armiaBroniaca[i].punktŚledzia;
            }
        }
        aktualnyNumer = -1;
        movMan.UIwalki.gameObject.SetActive(true);
        KolejnyWInicjatywie();
        ładowanie.gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes the battle. walka is cleared first, so Update's casualty, AI and UI blocks stop from
    /// the next frame. Summary texts, experience, faction rewards and win counts are then worked
    /// out from the counters Update collected. Finally pvp, bruni, atakuje and szach are reset for
    /// the next battle.
    /// </summary>
    public void koniecWalki()
    {
        walka = false;
        for (int i = 0; i < armiaAtakujaca.Length; i++)
        {
            armiaAtakujaca[i].poWalce();
            armiaBroniaca[i].poWalce();
            atak[i].gameObject.SetActive(false);
            obrona[i].gameObject.SetActive(false);
        }
        odPrawejDoLewej = false;
        kamerka.gameObject.transform.position = new Vector3(miejsceWalki.position.x, miejsceWalki.position.y, -10f);
        // Losses are measured in supply (count × per-soldier supply), not in heads. If
        // supplyObrona falls from 50 to 30, the attacker's summary shows 20 × 10 × the hero
        // multiplier experience.
        supplyPoAtak = liczenieZaopatrzenia(armiaAtakujaca);
        supplyPoObrona = liczenieZaopatrzenia(armiaBroniaca);
        pozostaloAtak.text = "" +supplyPoAtak;
        pozostaloObrona.text = "" + supplyPoObrona;
        stratyAtak.text = "" + (supplyAtak - supplyPoAtak);
        stratyObrony.text = "" + (supplyObrona - supplyPoObrona);
        doswiadczenieAtak.text = "" + ((supplyObrona - supplyPoObrona) * manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.mnoznikDoswiadczenia * 10) + "(xp)";
        doswiadczenieObrona.text = "" + ((supplyAtak - supplyPoAtak) * 10) + "(xp)";
        // Each player's Las tree recounts its units after the battle.
        for (int i = 0; i < manadzerTury.liczbaGraczy; i++)
        {
            manadzerTury.gracze[0].drzewka.lasDrzewo[i].liczenieJednostek();
        }
        if (pvp == true)
        {
            // In pvp, the defending player gains experience from the attacker's supply losses ×
            // 10. When the defender is Las with adaptacja 2, unit experience is granted through
            // the current player's Las tree instead.
            if (manadzerTury.gracze[armiaBroniaca[0].numerGracza].frakcja == "Las" && manadzerTury.gracze[armiaBroniaca[0].numerGracza].drzewka.lasDrzewo[armiaBroniaca[0].numerGracza].adaptacja == 2)
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].expNaJednostke((supplyObrona - supplyPoObrona) * 10);
            }
            else
            manadzerTury.gracze[armiaBroniaca[0].numerGracza].mojBohater.xpGain((supplyAtak - supplyPoAtak) * 10);

        }
        // Victory for the current player: every defending slot is empty.
        if (armiaBroniaca[0].poziomJednostki == 0 && armiaBroniaca[1].poziomJednostki == 0 && armiaBroniaca[2].poziomJednostki == 0 && armiaBroniaca[3].poziomJednostki == 0 && armiaBroniaca[4].poziomJednostki == 0)
        {
            int gracz = manadzerTury.aktualnyGracz; bool drugiGracz= false;
            zwyciestwoPorazka.text = "Zwyciestwo!!";
            if (pvp == false)
            {
                // The beaten neutral army is marked dead and hidden, and a terrain tile is spawned
                // where it stood. A bot player gets that tile recorded for its movement system,
                // and the win is counted.
                bruni.GetComponent<NeutralArmii>().zyje = false;
                bruni.GetComponent<NeutralArmii>().wZasiegu = false;
                bruni.gameObject.SetActive(false);
                GameObject kratkaPoBitwie = Instantiate(kratka, bruni.gameObject.transform.position, Quaternion.Euler(Vector3.zero));
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].Bot == true) { manadzerTury.gracze[manadzerTury.aktualnyGracz].systemyBota.mov.pobitwowe = kratkaPoBitwie.GetComponent<KratkaTerenu>(); }
                manadzerTury.wygraneBitwy[manadzerTury.aktualnyGracz]++;
            }
            
            for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                // A slot counts as wounded when its front soldier has health left but less than
                // full.
                if (armiaAtakujaca[i].zycko > 0 && armiaAtakujaca[i].zycko < armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja])
                {
                    ranneJednostkiAtak += 1;
                }
            }
            if(manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie" && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].opiekaPubliczna > 0)
            {
                // opiekaPubliczna levels: 1 gives +1 morale if at least 3 slots are wounded, 2
                // gives +1 if at least one is, 3 always gives +1, and 4 gives wounded + 1. Two
                // wounded slots at level 4 give +3.
                if(manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].opiekaPubliczna == 1)
                {
                    if(ranneJednostkiAtak >= 3)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale += 1;
                    }
                }
                else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].opiekaPubliczna == 2)
                {
                    if (ranneJednostkiAtak >= 1)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale += 1;
                    }
                }
                else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].opiekaPubliczna == 3)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale += 1;
                }
                else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].opiekaPubliczna == 4)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale += ranneJednostkiAtak + 1;
                }
            }
            // The body runs once for the current player. In pvp it runs a second time for the
            // other side: gracz switches to whichever army does not belong to the current player,
            // and then the loop breaks.
            while (true)
            {
                if (manadzerTury.gracze[gracz].frakcja == "Ludzie")
                {
                    // szkoleniaPraktyczne level 1+ grants an attribute when the attacker's
                    // starting supply exceeded the defender's. Level 2+ grants another when the
                    // defender fielded at least 40 supply.
                    if (manadzerTury.gracze[gracz].drzewka.ludzieDrzewo[gracz].szkoleniaPraktyczne > 0 && supplyAtak > supplyObrona)
                    {
                        manadzerTury.gracze[gracz].dodatkoweAtrybuty(1);
                    }
                    if (manadzerTury.gracze[gracz].drzewka.ludzieDrzewo[gracz].szkoleniaPraktyczne > 1 && supplyObrona >= 40)
                    {
                        manadzerTury.gracze[gracz].dodatkoweAtrybuty(1);
                    }
                }
                if (manadzerTury.gracze[gracz].frakcja == "Mroczni")
                {
                    // bezWytchnienia refunds points for the summoned soldiers lost: level 1 gives
                    // one per soldier and higher levels give two.
                    if (manadzerTury.gracze[gracz].drzewka.mroczniDrzewo[gracz].bezWytchnienia == 1)
                    {
                        atakuje.GetComponent<Armia>().odnawianiePunktów(poleglePrzywolance);
                    }
                    else if (manadzerTury.gracze[gracz].drzewka.mroczniDrzewo[gracz].bezWytchnienia > 1)
                    {
                        tymczasowe = atakuje.GetComponent<Armia>();
                        tymczasowe.odnawianiePunktów(poleglePrzywolance * 2);
                        if (manadzerTury.gracze[gracz].drzewka.mroczniDrzewo[gracz].bezWytchnienia == 3)
                        {
                            // At level 3, three faction 1 level 1 soldiers are added to the first
                            // slot that either already holds that unit or is empty. Setting i to
                            // the length ends the scan after that one slot.
                            for (int i = 0; i < tymczasowe.jednostki.Length; i++)
                            {
                                if (tymczasowe.jednostki[i].poziomJednostki == 1 && tymczasowe.jednostki[i].frakcja == 1)
                                {
                                    tymczasowe.jednostki[i].liczebność += 3;
                                    i = tymczasowe.jednostki.Length;
                                }
                                else if (tymczasowe.jednostki[i].poziomJednostki == 0)
                                {
                                    tymczasowe.jednostki[i].frakcja = 1;
                                    tymczasowe.jednostki[i].poziomJednostki = 1;
                                    tymczasowe.jednostki[i].liczebność = 3;
                                    i = tymczasowe.jednostki.Length;
                                }
                            }
                        }
                    }
                    // ZywiOrazMartwi resurrects the counted level 2 and level 3 losses and points
                    // the tree at the attacking army.
                    if (manadzerTury.gracze[gracz].drzewka.mroczniDrzewo[gracz].ZywiOrazMartwi > 0)
                    {
                        if (poleglePrzebite > 0 || poległeDusze > 0)
                        {
                            manadzerTury.gracze[gracz].drzewka.mroczniDrzewo[gracz].wskrzeszajsko(poleglePrzebite, poległeDusze);
                        }
                        manadzerTury.gracze[gracz].drzewka.mroczniDrzewo[gracz].cel = atakuje.GetComponent<Armia>();
                    }
                }
                if (manadzerTury.gracze[gracz].frakcja == "Las")
                {
                    if (manadzerTury.gracze[gracz].drzewka.lasDrzewo[gracz].ekologia > 0)
                    {
                        // ekologia 1+ pays 20% of the cost of all fallen soldiers in gold,
                        // truncated: a fallen cost of 130 gives 26.
                        malaPomoc = kosztPolegly;
                        malaPomoc *= 0.2;
                        manadzerTury.gracze[gracz].złoto += (int)malaPomoc;
                        if (manadzerTury.gracze[gracz].drzewka.lasDrzewo[gracz].ekologia > 1)
                        {
                            // ekologia 2+ grants free recruits of the unit type the Las tree
                            // picks, at one per twice that type's cost: 130 ÷ (20 × 2) = 3.25
                            // gives 3. The type index 0, 1 or other chooses the capital's counter.
                            int ktory = manadzerTury.gracze[gracz].drzewka.lasDrzewo[gracz].najmniejsza();
                            int ktoryKoszt = manadzerTury.gracze[gracz].typy.typyJednostek[ktory].koszt[2];
                            malaPomoc = kosztPolegly;
                            malaPomoc /= ktoryKoszt * 2;
                            if(ktory == 0)
                            {
                                manadzerTury.wszystkieStolice[gracz].freeJeden += (int)malaPomoc;
                            }
                            else if(ktory == 1)
                            {
                                manadzerTury.wszystkieStolice[gracz].freeDwa += (int)malaPomoc;
                            }
                            else
                            {
                                manadzerTury.wszystkieStolice[gracz].freeTsy += (int)malaPomoc;
                            }
                        }
                        if (manadzerTury.gracze[gracz].drzewka.lasDrzewo[gracz].ekologia == 3)
                        {
                            // ekologia 3 adds one ekosystem point per 8 fallen soldiers, capped at
                            // 10. Each point past the cap gives +3 health to a random one of the
                            // first three unit types. The excess count is then taken off again:
                            // from 9 with 24 fallen, three steps hit 10, 10, 10 with two
                            // overflows, ending at 8.
                            drugaPomoc = polegleJednostki / 8;
                            malaPomoc = 0;
                            for (int i = 0; i < drugaPomoc; i++)
                            {
                                manadzerTury.gracze[gracz].drzewka.lasDrzewo[gracz].ekosystem++;
                                if (manadzerTury.gracze[gracz].drzewka.lasDrzewo[gracz].ekosystem > 10)
                                {
                                    manadzerTury.gracze[gracz].drzewka.lasDrzewo[gracz].ekosystem = 10;
                                    malaPomoc++;
                                    losowanie = Random.Range(0, 3);
                                    manadzerTury.gracze[gracz].typy.typyJednostek[losowanie].zycie[manadzerTury.gracze[gracz].sprawdzanieFrakcji()] += 3;
                                }
                            }
                            manadzerTury.gracze[gracz].drzewka.lasDrzewo[gracz].ekosystem -= (int)malaPomoc;
                        }
                    }
                }
                if (pvp == true && drugiGracz == false)
                {
                    // Switches to the pvp player on the other side for a second pass.
                    if(manadzerTury.aktualnyGracz == armiaBroniaca[0].numerGracza)
                    {
                        gracz = armiaAtakujaca[0].numerGracza;
                    }
                    else
                    {
                        gracz = armiaBroniaca[0].numerGracza;
                    }
                    drugiGracz = true;
                }
                else
                {
                    break;
                }
            }
        }
        else if (armiaAtakujaca[0].poziomJednostki == 0 && armiaAtakujaca[1].poziomJednostki == 0 && armiaAtakujaca[2].poziomJednostki == 0 && armiaAtakujaca[3].poziomJednostki == 0 && armiaAtakujaca[4].poziomJednostki == 0)
        {
            // Defeat: every attacking slot is empty. A human-controlled army is sent back to its
            // starting position.
            if (armiaAtakujaca[0].AIkontrolled == false)
            {
                atakuje.transform.position = atakuje.GetComponent<Armia>().pozycjaStartowa;
                zwyciestwoPorazka.text = "Przegrana :(";
            }
            if (pvp == false)
            {
                // Against a neutral army, a Las player with adaptacja 2 turns the defender's
                // losses into unit experience and skips the hero experience below. The beaten army
                // is then deactivated and its points restored.
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las" && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].adaptacja == 2)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].expNaJednostke((supplyObrona - supplyPoObrona) * 10);
                    nieExp = true;
                }
                atakuje.GetComponent<Armia>().aktywnosc = false;
                atakuje.gameObject.SetActive(false);
                atakuje.GetComponent<Armia>().przywrocPunkty();
            }
        }
        // The current player's hero gains 10 experience per supply point the defender lost, unless
        // a Las upgrade already used it.
        if (nieExp == false)
        {
            manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.xpGain((supplyObrona - supplyPoObrona) * 10);
        }
        else { nieExp = false; }
        warunekNaKoniecAtak = false;
        warunekNaKoniecObrona = false;
        int gracz1; bool drugiGraczZbrodnie;
        gracz1 = manadzerTury.aktualnyGracz; drugiGraczZbrodnie = false;
        // Runs once for the current player and, in pvp while both army objects remain set, once
        // more for the other side.
        while (true)
        {
            if (manadzerTury.gracze[gracz1].frakcja == "Mroczni")
            {
                // straconeZaopatrzenie ÷ 3 uses integer division before it reaches the double, so
                // 20 lost supply gives 6.
                malaPomoc = straconeZaopatrzenie / 3;
                drugaPomoc = (int)malaPomoc;
                // zbrodnieWojenne stacks by level. 1+ gives 3 experience per unit of the quotient
                // (18 for 6), 2+ adds 25 gold each (150), 3+ adds random resources, and 4+ adds
                // one soul value per fallen soldier beyond 15.
                if (manadzerTury.gracze[gracz1].drzewka.mroczniDrzewo[gracz1].zbrodnieWojenne > 0)
                {
                    manadzerTury.gracze[gracz1].mojBohater.xpGain(drugaPomoc * 3);
                    if (manadzerTury.gracze[gracz1].drzewka.mroczniDrzewo[gracz1].zbrodnieWojenne > 1)
                    {
                        manadzerTury.gracze[gracz1].złoto += 25 * drugaPomoc;
                    }
                    if (manadzerTury.gracze[gracz1].drzewka.mroczniDrzewo[gracz1].zbrodnieWojenne > 2)
                    {
                        manadzerTury.losowyZasob(drugaPomoc);
                    }
                    if (manadzerTury.gracze[gracz1].drzewka.mroczniDrzewo[gracz1].zbrodnieWojenne > 3 && polegleJednostki > 15)
                    {
                        manadzerTury.gracze[gracz1].drzewka.mroczniDrzewo[gracz1].wartoscDuszy += (polegleJednostki - 15);
                    }
                }
            }
            if (pvp == true && drugiGraczZbrodnie == false && bruni !=null && atakuje != null)
            {
                if (manadzerTury.aktualnyGracz == armiaBroniaca[0].numerGracza)
                {
                    gracz1 = armiaAtakujaca[0].numerGracza;
                }
                else
                {
                    gracz1 = armiaBroniaca[0].numerGracza;
                }
                drugiGraczZbrodnie = true;
            }
            else
            {
                break;
            }
        }
        // The map UI comes back and the summary panel opens. The camera stays locked until
        // przyciskOkay.
        for (int i = 0; i < movMan.UI.Length; i++)
        {
            movMan.UI[i].gameObject.SetActive(true);
        }
        movMan.UIwalki.gameObject.SetActive(false);
        podsumowanieWalki.gameObject.SetActive(true);
        manadzerTury.walka = false;
        zniszczenie = true;
        if (pvp == true)
        {
            // A pvp side counts as beaten only when no slot is occupied and no slot has soldiers
            // left. The beaten army is deactivated and the win is credited to the other side's
            // player.
            bool ktosPrzezyl = false;
            for (int i = 0; i < armiaAtakujaca.Length; i++)
            {
                if (armiaAtakujaca[i].poziomJednostki != 0 || armiaAtakujaca[i].liczebność > 0)
                {
                    ktosPrzezyl = true;
                }
            }
            if (ktosPrzezyl == false && atakuje != null)
            {
                manadzerTury.wygraneBitwy[armiaBroniaca[0].numerGracza]++;
                atakuje.GetComponent<Armia>().aktywnosc = false;
                atakuje.gameObject.SetActive(false);
            }
            ktosPrzezyl = false;
            for (int i = 0; i < armiaBroniaca.Length; i++)
            {
                if (armiaBroniaca[i].poziomJednostki != 0 || armiaBroniaca[i].liczebność > 0)
                {
                    ktosPrzezyl = true;
                }
            }
            if (ktosPrzezyl == false && bruni != null)
            {
                manadzerTury.wygraneBitwy[armiaAtakujaca[0].numerGracza]++;
                bruni.GetComponent<Armia>().aktywnosc = false;
                bruni.gameObject.SetActive(false);
                if(szach > 0)
                {
                    manadzerTury.wygrałes();
                }
            }
        }
        // Clears the battle log's per-entry flags so the next battle starts with an empty set.
        for (int i = 0; i < zapiski.czyJest.Length; i++)
        {
            zapiski.czyJest[i] = false;
        }
        pvp = false;
        bruni = null;
        atakuje = null;
        szach = 0;
    }

    /// <summary>
    /// Passes the turn to the next living unit in initiative order and prepares it. For AI units it
    /// also picks a target and either attacks at once or starts moving. atakobrona, akcjaObrony,
    /// koniecTury and the skip button all end by calling this method.
    /// </summary>
    public void KolejnyWInicjatywie()
    {
        if (innyCel == false)
        {
            // The same end check as in Update, made before any unit is chosen, so a battle decided
            // by the last strike closes without handing out another turn.
            if ((armiaAtakujaca[0].poziomJednostki == 0 && armiaAtakujaca[1].poziomJednostki == 0 && armiaAtakujaca[2].poziomJednostki == 0 && armiaAtakujaca[3].poziomJednostki == 0 && armiaAtakujaca[4].poziomJednostki == 0) || (armiaBroniaca[0].poziomJednostki == 0 && armiaBroniaca[1].poziomJednostki == 0 && armiaBroniaca[2].poziomJednostki == 0 && armiaBroniaca[3].poziomJednostki == 0 && armiaBroniaca[4].poziomJednostki == 0))
            {
                if (dialogManadzer.not == false && dialogStop == false)
                {
                    koniecWalki();
                    muzyka.dzwiek(4);
                    if (obecnaJednostka.AIkontrolled == true)
                    {
                        delay = delayIle;
                    }
                    return;
                }
            }
        }
            // An AI unit gets 6 − mnoznikSpeedu seconds before being forced to defend.
            limit = 5 - manadzerTury.movMan.mnoznikSpeedu +1;
        aktualnyNumer++;
        while (true)
        {
            // Passing the tenth entry starts a new round. The round counter is logged and every
            // slot's defence bonus from akcjaObrony is cleared, so a defend lasts until the round
            // wraps.
            if (aktualnyNumer >= 10)
            {
                aktualnyNumer = 0;
                numerTury++;
                zapiski.przesun("Tura: " + numerTury);
                for (int i = 0; i < armiaAtakujaca.Length; i++)
                {
                    armiaAtakujaca[i].defence = 0;
                    armiaBroniaca[i].defence = 0;
                }
            }
            // Integer division by 5 splits the index: 7 ÷ 5 = 1 means defender slot 2, and 3 ÷ 5 =
            // 0 means attacker slot 3. Empty slots are skipped.
            if (kolejnoscWInicjatywie[aktualnyNumer] / 5 >= 1)
            {
                if (armiaBroniaca[kolejnoscWInicjatywie[aktualnyNumer] - 5].poziomJednostki != 0)
                {
                    obecnaJednostka = armiaBroniaca[kolejnoscWInicjatywie[aktualnyNumer] - 5];
                }
                else
                {
                    aktualnyNumer += 1;
                    continue;
                }
            }
            else if (kolejnoscWInicjatywie[aktualnyNumer] / 5 < 1)
            {
                if (armiaAtakujaca[kolejnoscWInicjatywie[aktualnyNumer]].poziomJednostki != 0)
                {
                    obecnaJednostka = armiaAtakujaca[kolejnoscWInicjatywie[aktualnyNumer]];
                }
                else
                {
                    aktualnyNumer += 1;
                    continue;
                }
            }
            // Units whose type has zero speed never take a turn.
            if (obecnaJednostka.poziomJednostki != 0 && obecnaJednostka.typ.predkosc[obecnaJednostka.frakcja] != 0)
            {
                break;
            }
            aktualnyNumer += 1;
        }
        
        // Turn state from the previous unit is cleared before the new one acts.
        poruszanie = false;
        leczenie = false;
        target = Vector3.zero;
        pozycjaStart = obecnaJednostka.transform.position;
        checker = false;
        fazaAtaku = false;
        znalezione = false;
        zwiazany = false;
        wylecz = false;
        obecnaJednostka.zasieg.koniecTury();
        // Temporary luck from akcjaObrony or the Las bonus lasts until the unit's own next turn
        // starts.
        if (obecnaJednostka.tymczasoweSzczescie == true)
        {
            obecnaJednostka.tymczasoweSzczescie = false;
            obecnaJednostka.tymczasoweSzczescieWartosc = 0;
        }
        // An AI healer (level 2, faction 0) looks through its own side's five slots for the first
        // occupied slot below full health. The heal is cancelled if that slot's health is already
        // at or below zero.
        if (obecnaJednostka.AIkontrolled == true && obecnaJednostka.poziomJednostki == 2 && obecnaJednostka.frakcja == 0)
        {
            pooooomoc = 0;
            if (obecnaJednostka.numerWWalce > 4)
            {
                pooooomoc += 5;
            }
            for (int i = pooooomoc; i < (pooooomoc+5); i++)
            {
                if (i < 5)
                {
                    if (armiaAtakujaca[i].zycko < armiaAtakujaca[i].typ.zycie[armiaAtakujaca[i].frakcja] && armiaAtakujaca[i].poziomJednostki > 0)
                    {
                        wyleczKogo = i;
                        wylecz = true;
                        break;
                    }
                }
                if (i >= 5)
                {
                    if (armiaBroniaca[i - 5].zycko < armiaBroniaca[i - 5].typ.zycie[armiaBroniaca[i - 5].frakcja] && armiaBroniaca[i - 5].poziomJednostki > 0)
                    {
                        wyleczKogo = i;
                        wylecz = true;
                        break;
                    }
                }
            }
            if (wyleczKogo < 5)
            {
                if (armiaAtakujaca[wyleczKogo].zycko <= 0)
                {
                    wylecz = false;
                }
            }
            else if (wyleczKogo < 9)
            {
                if (armiaBroniaca[wyleczKogo - 5].zycko <= 0)
                {
                    wylecz = false;
                }
            }
        }
        // An AI unit that is not locked in melee sends its probe from its own position with its
        // range, and picks a target on the opposite side through szukanieJednostek.
        if (obecnaJednostka.AIkontrolled == true && obecnaJednostka.zwiazanieWalka == false)
        {
            obecnaJednostka.probiusz.gameObject.SetActive(true);
            obecnaJednostka.probiusz.zasieg = obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja];
            obecnaJednostka.probiusz.gameObject.transform.position = obecnaJednostka.gameObject.transform.position;
            obecnaJednostka.probiusz.numerecek = obecnaJednostka.numerWWalce;
            if (obecnaJednostka.numerWWalce > 4)
            {
                cel = obecnaJednostka.szukanieJednostek(armiaAtakujaca);
            }
            else
            {
                cel = obecnaJednostka.szukanieJednostek(armiaBroniaca);
            }
            if (cel.poziomJednostki > 0)
            {
                // A target already within range plus 0.5 is struck at once. Otherwise the probe is
                // sent toward it.
                if (obecnaJednostka.probiusz.obliczanieOdleglosci(obecnaJednostka.transform.position, cel.transform.position) < obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja] + 0.5f)
                {
                    obecnaJednostka.zasieg.gameObject.SetActive(true); // the range, cleared above, scanned as after a move
                    obecnaJednostka.zasieg.skanowanieTerenu();
                    atakobrona(obecnaJednostka, cel);
                }
                else
                {
                    obecnaJednostka.probiusz.cel = cel.gameObject.transform.position;
                }
            }
            else
            {
                // When the chosen target is empty, the probe heads for the first opposing slot, in
                // index order, whose zycko is above zero.
                if (obecnaJednostka.numerWWalce > 4)
                {
                    if (armiaAtakujaca[0].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[0].gameObject.transform.position;
                    }
                    else if (armiaAtakujaca[1].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[1].gameObject.transform.position;
                    }
                    else if (armiaAtakujaca[2].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[2].gameObject.transform.position;
                    }
                    else if (armiaAtakujaca[3].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[3].gameObject.transform.position;
                    }
                    else if (armiaAtakujaca[4].zycko > 0)
                    {
                        obecnaJednostka.probiusz.cel = armiaAtakujaca[4].gameObject.transform.position;
                    }

                }
                else if (armiaBroniaca[0].zycko > 0)
                {
                    obecnaJednostka.probiusz.cel = armiaBroniaca[0].gameObject.transform.position;
                }
                else if (armiaBroniaca[1].zycko > 0)
                {
                    obecnaJednostka.probiusz.cel = armiaBroniaca[1].gameObject.transform.position;
                }
                else if (armiaBroniaca[2].zycko > 0)
                {
                    obecnaJednostka.probiusz.cel = armiaBroniaca[2].gameObject.transform.position;
                }
                else if (armiaBroniaca[3].zycko > 0)
                {
                    obecnaJednostka.probiusz.cel = armiaBroniaca[3].gameObject.transform.position;
                }
                else if (armiaBroniaca[4].zycko > 0)
                {
                    obecnaJednostka.probiusz.cel = armiaBroniaca[4].gameObject.transform.position;
                }
            }
            // The probe may travel the type's speed minus 0.5.
            obecnaJednostka.probiusz.movement = true;
            obecnaJednostka.probiusz.odleglosc = (obecnaJednostka.typ.predkosc[obecnaJednostka.frakcja] - 0.5f);
        }
        else if (obecnaJednostka.AIkontrolled == true && obecnaJednostka.zwiazanieWalka == true)
        {
            // A locked AI unit does not move. Update makes it strike its partner once delay runs
            // out.
            zwiazany = true;
        }
        if (obecnaJednostka.AIkontrolled == true)
        {
            // Every AI turn waits delayIle seconds before Update lets it act.
            delay = delayIle;
        }
    }

    /// <summary>
    /// Builds the turn order. Each of the ten slots gets its type's initiative, plus
    /// faktycznyModyfikator for human "Ludzie" units, and the indices are sorted by descending
    /// value with a bubble sort. Swaps only happen on a strict "less than", so ties keep their
    /// order: attacker slot i stays ahead of defender slot i at equal initiative.
    /// </summary>
    public void ustawianieInicjatywy()
    {
        int pomoc;
        for (int i = 0; i < armiaAtakujaca.Length; i++)
        {
            faktycznaInicjatywa = armiaAtakujaca[i].typ.inicjatywa[armiaAtakujaca[i].frakcja];
            if(armiaAtakujaca[i].AIkontrolled == false && manadzerTury.gracze[armiaAtakujaca[i].numerGracza].frakcja == "Ludzie")
            {
                faktycznaInicjatywa += faktycznyModyfikator();
            }
            wartosci[i] = faktycznaInicjatywa;
            numer[i] = i;
            faktycznaInicjatywa = armiaBroniaca[i].typ.inicjatywa[armiaBroniaca[i].frakcja];
            if (armiaBroniaca[i].AIkontrolled == false && manadzerTury.gracze[armiaBroniaca[i].numerGracza].frakcja == "Ludzie")
            {
                faktycznaInicjatywa += faktycznyModyfikator();
            }
            wartosci[i + 5] = faktycznaInicjatywa;
            numer[i + 5] = i + 5;
        }
        for (int i = 0; i < 10; i++)
        {
            for (int j = 1; j < 10; j++)
            {
                if (wartosci[j - 1] < wartosci[j])
                {
                    pomoc = wartosci[j];
                    wartosci[j] = wartosci[j - 1];
                    wartosci[j - 1] = pomoc;
                    pomoc = numer[j];
                    numer[j] = numer[j - 1];
                    numer[j - 1] = pomoc;
                }
                pomoc = 0;
            }
        }
        // The order is the numer array itself, so the next call to this method rewrites the live
        // order in place.
        kolejnoscWInicjatywie = numer;
    }

    public void przyciskNaSkip()
    {
        KolejnyWInicjatywie();
    }

    /// <summary>
    /// Ends a unit's move. With an enemy in range, the unit stays current and enters the attack
    /// phase. Otherwise the range scan is closed and the turn passes.
    /// </summary>
    public void koniecTury()
    {
        if (obecnaJednostka.zasieg.przeciwnikWZasiegu == true)
        {
            fazaAtaku = true;
        }
        else
        {
            obecnaJednostka.zasieg.koniecTury();
            KolejnyWInicjatywie();
        }
    }

    /// <summary>
    /// Rounds half up for positive values: 2.5 gives 3 and 2.4 gives 2. For negatives the cast
    /// truncates toward zero, so -1.7 gives -1.
    /// </summary>
    public int zaokrąglanie(float wartosc)
    {
        return (int)(wartosc + 0.5f);
    }

    /// <summary>
    /// Resolves one strike of atakujacy on broniacy and, for melee, the counter. It checks whether
    /// the target may be hit, compares attack and defence with faction and army bonuses, rolls
    /// damage, crits and type bonuses, applies shields, subtracts the results from zycko and logs
    /// them. Soldier losses are left to Update. The turn is passed even when the strike was
    /// refused.
    /// </summary>
    public void atakobrona(OddziałJednostek atakujacy, OddziałJednostek broniacy)
    {
        // Bonus points for the attacker (bonDuszy) and the defender (bonDuszy2), taken from the
        // faction trees and the armies.
        int bonDuszy = 0;
        int bonDuszy2 = 0;
        
        kryt = false;
        int ktoryGracz = atakujacy.AIkontrolled ? broniacy.numerGracza : atakujacy.numerGracza; // whose unit gets its faction's bonus
        // The Mroczni tree bonus goes to whichever side of the pair is human-controlled. When both
        // are human, only the attacker's player is read and only the attacker gets it.
        if (manadzerTury.gracze[ktoryGracz].frakcja == "Mroczni")
        {
            if (atakujacy.AIkontrolled == false)
            {
                bonDuszy = (manadzerTury.gracze[ktoryGracz].drzewka.mroczniDrzewo[ktoryGracz].bonus);
            }
            else
            if (broniacy.AIkontrolled == false)
            {
                bonDuszy2 = (manadzerTury.gracze[ktoryGracz].drzewka.mroczniDrzewo[ktoryGracz].bonus);
            }
        }
        if (manadzerTury.gracze[ktoryGracz].frakcja == "Las")
        {
            if (atakujacy.AIkontrolled == false)
            {
                // The Las adaptive bonus is indexed by unit level − 1. While maxOutTimer runs, the
                // unit's temporary luck becomes ekosystem × 10, so ekosystem 4 gives +40 to the
                // crit threshold.
                bonDuszy = (manadzerTury.gracze[ktoryGracz].drzewka.lasDrzewo[ktoryGracz].bonusAdaptacyjny[atakujacy.poziomJednostki - 1]);
                if (manadzerTury.gracze[ktoryGracz].drzewka.lasDrzewo[ktoryGracz].maxOutTimer > 0)
                {
                    atakujacy.tymczasoweSzczescieWartosc = manadzerTury.gracze[ktoryGracz].drzewka.lasDrzewo[ktoryGracz].ekosystem * 10;
                }
            }
            else
            if (broniacy.AIkontrolled == false)
            {
                bonDuszy2 = (manadzerTury.gracze[ktoryGracz].drzewka.lasDrzewo[ktoryGracz].bonusAdaptacyjny[broniacy.poziomJednostki - 1]);
                if (manadzerTury.gracze[ktoryGracz].drzewka.lasDrzewo[ktoryGracz].maxOutTimer > 0)
                {
                    broniacy.tymczasoweSzczescieWartosc = manadzerTury.gracze[ktoryGracz].drzewka.lasDrzewo[ktoryGracz].ekosystem * 10;
                }
            }
        }
        if (atakujacy.AIkontrolled == false)
        {
            if (atakujacy.numerWWalce < 5)
            {
                // A human attacker adds its army's bonusTutaj, taken from atakuje for attacker
                // slots and from bruni for defender slots.
                bonDuszy += atakuje.GetComponent<Armia>().bonusTutaj;
            }
            else
            {
                bonDuszy += bruni.GetComponent<Armia>().bonusTutaj;
            }
        }
        // The strike is allowed if the target is among the attacker's scanned targets, is its
        // melee partner, or is within reach of an AI shooter (scan range + 0.5).
        for (int i = 0; i < atakujacy.zasieg.numeryCeli.Length; i++)
        {
            if (atakujacy.zasieg.numeryCeli[i] == broniacy.numerWWalce)
            {
                mozna = true;
            }
        }
        if(atakujacy.wiazacaJednostka != null)
        {
            if(atakujacy.wiazacaJednostka.numerWWalce == broniacy.numerWWalce)
            {
                mozna = true;
            }
        }
        if (atakujacy.AIkontrolled == true && atakujacy.typ.strzelec[atakujacy.frakcja] == true)
        {
            if (manadzerTury.obliczanieOdleglosci(atakujacy.gameObject.transform.position, broniacy.gameObject.transform.position) < atakujacy.zasieg.zasieg + 0.5f)
            {
                mozna = true;
            }
        }
        if (broniacy.numerWWalce > 4)
        {
            // atakZasiegowy is indexed by the target's slot within its own side (0–4). An AI unit
            // whose type range exceeds 1 always counts as ranged. A ranged strike draws no
            // counter.
            if (atakujacy.zasieg.atakZasiegowy[broniacy.numerWWalce - 5] == true)
            {
                zasiegowy = true;
            }
        }
        else
        {
            if (atakujacy.zasieg.atakZasiegowy[broniacy.numerWWalce] == true)
            {
                zasiegowy = true;
            }
        }
        if (atakujacy.typ.zasieg[atakujacy.frakcja] > 1)
        {
            if (atakujacy.AIkontrolled == true)
            {
                zasiegowy = true;
            }
        }
        if (atakujacy.AIkontrolled == false)
        {
            if (atakujacy.numerWWalce < 5)
            {
                // Army multipliers scale the accumulated bonus and the result is truncated: a
                // bonus of 6 with mnoznikDuszy 0.5 becomes 9.
                bonDuszy += (int)(bonDuszy * atakuje.GetComponent<Armia>().mnoznikDuszy);
            }
            else
            {
                bonDuszy += (int)(bonDuszy * bruni.GetComponent<Armia>().mnoznikDuszy);
            }
        }
        if (broniacy.AIkontrolled == false)
        {
            if (broniacy.numerWWalce < 5)
            {
                bonDuszy2 += (int)(bonDuszy2 * atakuje.GetComponent<Armia>().mnoznikDuszy);
            }
            else
            {
                bonDuszy2 += (int)(bonDuszy2 * bruni.GetComponent<Armia>().mnoznikDuszy);
            }
        }
        
        // Attack beats defence. With attack 12 + 2 against defence 8 + 3, the gap of 3 gives
        // mnoznik 0.15. Base damage is a random value between min × count and max × count (10–20
        // for 2–4 with 5 soldiers), multiplied by 1.15.
        if ((atakujacy.typ.atak[atakujacy.frakcja]) + bonDuszy > (broniacy.typ.obrona[broniacy.frakcja]) + broniacy.defence + bonDuszy2 && mozna == true)
        {
            mnoznik = ((atakujacy.typ.atak[atakujacy.frakcja]) + bonDuszy) - ((broniacy.typ.obrona[broniacy.frakcja]) + broniacy.defence + bonDuszy2);
            mnoznik *= 0.05f;

            obrazeniaAtak = Random.Range(((atakujacy.typ.obrazeniaMin[atakujacy.frakcja]) * atakujacy.liczebność), ((atakujacy.typ.obrazeniaMaks[atakujacy.frakcja]) * atakujacy.liczebność));
            float mnoznik2 = mnoznik;
            // The current player's "Ludzie" morale shifts the multiplier by 10% of itself per
            // point away from 5. With mnoznik 0.15 and morale 8, mnoznik2 = 0.15 + 0.3 × 0.15 =
            // 0.195.
            if (atakujacy.AIkontrolled == false && manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale > 5)
                { mnoznik2 += (0.1f * (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale - 5)) * mnoznik; }
                else { mnoznik2 -= (0.1f * (5 - manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale)) * mnoznik; }
            }
            obrazeniaAtak *= 1 + mnoznik2;
            if (broniacy.AIkontrolled == false && manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale > 5)
                { mnoznik2 += (0.1f * (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale - 5)) * mnoznik; }
                else { mnoznik2 -= (0.1f * (5 - manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale)) * mnoznik; }
            }
            // Crit roll from 0 to 100. The threshold is the type's kryt, shifted by 10 per morale
            // point away from 5 when the current player is "Ludzie", plus temporary luck. For
            // example, kryt 10 at morale 7 crits on rolls up to 30, and a crit doubles the strike.
            losowosc = Random.Range(0, 101);
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale > 5)
                {
                    if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] + (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale - 5) * 10) + atakujacy.tymczasoweSzczescieWartosc)
                    {
                        obrazeniaAtak *= 2;
                        kryt = true;
                    }
                }
                else
                {
                    if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] - (5 - manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale) * 10) + atakujacy.tymczasoweSzczescieWartosc)
                    {
                        obrazeniaAtak *= 2;
                        kryt = true;
                    }
                }
            }
            else
            {
                if(losowosc <= atakujacy.typ.kryt[atakujacy.frakcja] + atakujacy.tymczasoweSzczescieWartosc)
                {
                    obrazeniaAtak *= 2;
                    kryt = true;
                }
            }
            obrazeniaObrona = 0;
            // Type-matchup bonuses are added after the crit, so they are never doubled.
            bonusy(atakujacy, broniacy);
            // An allowed strike always deals at least 1.
            if(mozna == true && obrazeniaAtak <= 0)
            {
                obrazeniaAtak = 1;
            }
            // Shooters draw no counter here, and a shielded target takes nothing from them. A
            // melee hit breaks the shield but still lands in full.
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == true)
            {
                obrazeniaObrona = 0;
                if (broniacy.shield == true)
                {
                    obrazeniaAtak = 0;
                }
            }
            else if (broniacy.shield == true)
            {
                broniacy.shield = false;
            }
            // Damage numbers are staggered: the strike appears after 0.5 s and the counter after 1
            // s.
            efektObrazen(zaokrąglanie(obrazeniaAtak), 0.5f, broniacy.transform.position, kryt);
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == false)
            {
                // The melee counter is rolled like the strike but weakened by the attacker's edge:
                // mnoznik 0.15 leaves 85% of it. Both units are then locked to each other.
                obrazeniaObrona += Random.Range(((broniacy.typ.obrazeniaMin[broniacy.frakcja]) * broniacy.liczebność), ((broniacy.typ.obrazeniaMaks[broniacy.frakcja]) * broniacy.liczebność));
                obrazeniaObrona *= 1 - mnoznik;
                if (mozna == true && obrazeniaObrona <= 0)
                {
                    obrazeniaObrona = 1;
                }
                efektObrazen(zaokrąglanie(obrazeniaObrona), 1f, atakujacy.transform.position, kryt);
                broniacy.zwiazanieWalka = true;
                broniacy.wiazacaJednostka = atakujacy;
                atakujacy.zwiazanieWalka = true;
                atakujacy.wiazacaJednostka = broniacy;
            }
            else if (atakujacy.typ.strzelec[atakujacy.frakcja] == true && atakujacy.zwiazanieWalka == true)
            {
                // A shooter that is already locked in melee gets a counter roll and stays locked
                // to the target.
                obrazeniaObrona += Random.Range(((broniacy.typ.obrazeniaMin[broniacy.frakcja]) * broniacy.liczebność), ((broniacy.typ.obrazeniaMaks[broniacy.frakcja]) * broniacy.liczebność));
                obrazeniaObrona *= 1 - mnoznik;
                if (mozna == true && obrazeniaObrona <= 0)
                {
                    obrazeniaObrona = 1;
                }
                efektObrazen(zaokrąglanie(obrazeniaObrona), 1f, atakujacy.transform.position, kryt);
                broniacy.zwiazanieWalka = true;
                broniacy.wiazacaJednostka = atakujacy;
                atakujacy.zwiazanieWalka = true;
                atakujacy.wiazacaJednostka = broniacy;
            }
            else
            {
                obrazeniaObrona = 0;
                
            }
            if(atakujacy.typ.strzelec[atakujacy.frakcja] == true)
            {
                obrazeniaObrona = 0;
            }
            nieZaatakowano = false;
        }
        else if ((atakujacy.typ.atak[atakujacy.frakcja] + bonDuszy <= broniacy.typ.obrona[broniacy.frakcja] + broniacy.defence + bonDuszy2) && mozna == true)
        {
            // Defence matches or beats attack. The gap now weakens the strike and strengthens the
            // counter: a gap of 4 gives mnoznik 0.2, so 80% strike and 120% counter. High "Ludzie"
            // morale shrinks the penalty here. A gap of 20 or more drives the strike to zero or
            // below, and it is then raised to 1.
            mnoznik = (broniacy.typ.obrona[broniacy.frakcja] + broniacy.defence + bonDuszy2) - (atakujacy.typ.atak[atakujacy.frakcja] + bonDuszy);
            mnoznik *= 0.05f;

            obrazeniaAtak = Random.Range(((atakujacy.typ.obrazeniaMin[atakujacy.frakcja]) * atakujacy.liczebność), ((atakujacy.typ.obrazeniaMaks[atakujacy.frakcja]) * atakujacy.liczebność));
            float mnoznik2 = mnoznik;
            if (atakujacy.AIkontrolled == false && manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale > 5)
                { mnoznik2 -= (0.1f * (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale - 5)) * mnoznik; }
                else { mnoznik2 += (0.1f * (5 - manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale)) * mnoznik; }
            }
            obrazeniaAtak *= 1 - mnoznik2;
            if (broniacy.AIkontrolled == false && manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale > 5)
                { mnoznik2 += (0.1f * (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale - 5)) * mnoznik; }
                else { mnoznik2 -= (0.1f * (5 - manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale)) * mnoznik; }
            }
            losowosc = Random.Range(0, 101);
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale > 5)
                {
                    if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] + (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale - 5) * 10) + atakujacy.tymczasoweSzczescieWartosc)
                    {
                        obrazeniaAtak *= 2;
                        kryt = true;
                    }
                }
                else
                {
                    if (losowosc <= (atakujacy.typ.kryt[atakujacy.frakcja] - (5 - manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale) * 10) + atakujacy.tymczasoweSzczescieWartosc)
                    {
                        obrazeniaAtak *= 2;
                        kryt = true;
                    }
                }
            }
            else
            {
                if (losowosc <= atakujacy.typ.kryt[atakujacy.frakcja] + atakujacy.tymczasoweSzczescieWartosc)
                {
                    obrazeniaAtak *= 2;
                    kryt = true;
                }
            }
            obrazeniaObrona = 0;
            bonusy(atakujacy, broniacy);
            if (mozna == true && obrazeniaAtak <= 0)
            {
                obrazeniaAtak = 1;
            }
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == true)
            {
                obrazeniaObrona = 0;
                if(broniacy.shield == true)
                {
                    obrazeniaAtak = 0;
                }
            }
            else if(broniacy.shield == true)
            {
                broniacy.shield = false;
            }
            efektObrazen(zaokrąglanie(obrazeniaAtak), 0.5f, broniacy.transform.position, kryt);
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == false)
            {
                obrazeniaObrona += Random.Range(((broniacy.typ.obrazeniaMin[broniacy.frakcja]) * broniacy.liczebność), ((broniacy.typ.obrazeniaMaks[broniacy.frakcja]) * broniacy.liczebność));
                obrazeniaObrona *= 1 + mnoznik;
                if (mozna == true && obrazeniaObrona <= 0)
                {
                    obrazeniaObrona = 1;
                }
                // In this branch the counter's damage number is never shown as a crit.
                efektObrazen(zaokrąglanie(obrazeniaObrona), 1f, atakujacy.transform.position, false);
                broniacy.zwiazanieWalka = true;
                broniacy.wiazacaJednostka = atakujacy;
                atakujacy.zwiazanieWalka = true;
                atakujacy.wiazacaJednostka = broniacy;
            }
            else if (atakujacy.typ.strzelec[atakujacy.frakcja] == true && atakujacy.zwiazanieWalka == true)
            {
                        obrazeniaObrona += Random.Range(((broniacy.typ.obrazeniaMin[broniacy.frakcja]) * broniacy.liczebność), ((broniacy.typ.obrazeniaMaks[broniacy.frakcja]) * broniacy.liczebność));
                obrazeniaObrona *= 1 + mnoznik;
                if (mozna == true && obrazeniaObrona <= 0)
                {
                    obrazeniaObrona = 1;
                }
                efektObrazen(zaokrąglanie(obrazeniaObrona), 1f, atakujacy.transform.position, false);
                broniacy.zwiazanieWalka = true;
                broniacy.wiazacaJednostka = atakujacy;
                atakujacy.zwiazanieWalka = true;
                atakujacy.wiazacaJednostka = broniacy;
            }
            else
            {
                obrazeniaObrona = 0;
            }
            if (atakujacy.typ.strzelec[atakujacy.frakcja] == true)
            {
                obrazeniaObrona = 0;
            }
            nieZaatakowano = false;

        }
        else if(mozna == false)
        {
            // A refused strike deals nothing and puts the unit in the attack phase. It still goes
            // through the log below and passes the turn.
            nieZaatakowano = true;
            obrazeniaAtak = 0;
            obrazeniaObrona = 0;
            fazaAtaku = true;
        }
        // A melee attacker hitting a ranged unit takes half the counter.
        if(atakujacy.typ.zasieg[atakujacy.frakcja] == 1 && broniacy.typ.zasieg[broniacy.frakcja] > 1)
        {
            obrazeniaObrona *= 0.5f;
        }
        // zycko may go below zero here. Update's casualty loop turns the overflow into lost
        // soldiers on the next frame.
        broniacy.zycko -= zaokrąglanie(obrazeniaAtak);
        // Only non-ranged strikes take the counter, and an allowed counter is floored at 1.
        if (zasiegowy == false)
        {
            if (mozna == true && obrazeniaObrona <= 0)
            {
                obrazeniaObrona = 1;
            }
            atakujacy.zycko -= zaokrąglanie(obrazeniaObrona);
        }
        // Both units still have poziomJednostki of 1 or more here, because slots are emptied only
        // in Update, so the level − 1 name lookup is valid.
        log = atakujacy.typy.typyJednostek[atakujacy.poziomJednostki - 1].nazwa[atakujacy.frakcja] + " zadaje " + (int)obrazeniaAtak + " obrażeń " + broniacy.typy.typyJednostek[broniacy.poziomJednostki - 1].nazwa[broniacy.frakcja];
        zapiski.przesun(log);
        if (atakujacy.typ.strzelec[atakujacy.frakcja] == false)
        {
            log = broniacy.typy.typyJednostek[broniacy.poziomJednostki - 1].nazwa[broniacy.frakcja] + " zadaje " + (int)obrazeniaObrona + " obrażeń " + atakujacy.typy.typyJednostek[atakujacy.poziomJednostki - 1].nazwa[atakujacy.frakcja];
            zapiski.przesun(log);
        }
        // While the current Las player's maxOutTimer runs, temporary luck is cleared after every
        // exchange.
        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las" && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].maxOutTimer > 0)
        {
            atakujacy.tymczasoweSzczescieWartosc = 0;
            broniacy.tymczasoweSzczescieWartosc = 0;
        }
        // Both flags are cleared so the next call starts from "not allowed" and "melee".
        zasiegowy = false;
        mozna = false;
        KolejnyWInicjatywie();
    }

    /// <summary>
    /// Spawns a floating damage number at pozycja and passes it the rounded amount, the crit flag
    /// and the delay before it shows.
    /// </summary>
    public void efektObrazen(int iloscObrazen, float opóźnienie, Vector3 pozycja, bool krytyczny)
    {
        var kamka = Instantiate(dmgEfect, pozycja, Quaternion.Euler(Vector3.zero));
        kamka.GetComponent<DamageEfect>().dmg = iloscObrazen;
        kamka.GetComponent<DamageEfect>().kryt = krytyczny;
        kamka.GetComponent<DamageEfect>().opuznienie = opóźnienie;
    }

    /// <summary>
    /// Sums soldier count × per-soldier supply over every slot, empty ones included. Slots holding
    /// 5 soldiers of supply 2 and 3 of supply 4 give 22.
    /// </summary>
    public int liczenieZaopatrzenia(OddziałJednostek[] kto)
    {
        int result = 0;
        for(int i = 0; i < kto.Length; i++)
        {
            result += kto[i].liczebność * kto[i].typ.zaopatrzenie[kto[i].frakcja];
        }
        return result;
    }

    /// <summary>
    /// Sums the soldier counts of every slot.
    /// </summary>
    public int liczenieLiczebnosci(OddziałJednostek[] kto)
    {
        int result = 0;
        for (int i = 0; i < kto.Length; i++)
        {
            result += kto[i].liczebność;
        }
        return result;
    }

    /// <summary>
    /// Closes the battle summary, gives the map UI back and finally unlocks the camera locked since
    /// rozpoczecieWalki.
    /// </summary>
    public void przyciskOkay()
    {
        podsumowanieWalki.gameObject.SetActive(false);
        movMan.interfejsOn = false;
        for (int i = 0; i < movMan.UI.Length; i++)
        {
            movMan.UI[i].gameObject.SetActive(true);
        }
        kamerka.blokadaRuchu = false;
    }

    /// <summary>
    /// Arms healing for a level 2 faction 0 unit, or disarms it if already armed. Either way the
    /// unit returns to where its turn began.
    /// </summary>
    public void przyciskUmiejetnosci()
    {
        if (obecnaJednostka.poziomJednostki == 2 && obecnaJednostka.frakcja == 0 && leczenie == false)
        {
            leczenie = true;
        }
        else if (leczenie == true)
        {
            leczenie = false;
        }
        obecnaJednostka.transform.position = pozycjaStart;
    }

    /// <summary>
    /// Defending adds the type's base defence to defence a second time until the round wraps, and
    /// returns the unit to its start position. Repeated defends within one round stack.
    /// </summary>
    public void akcjaObrony()
    {
        obecnaJednostka.defence += obecnaJednostka.typ.obrona[obecnaJednostka.frakcja];
        obecnaJednostka.transform.position = pozycjaStart;
        Instantiate(tarczka, obecnaJednostka.transform.position, Quaternion.Euler(Vector3.zero));
        // A human Mroczni unit also gets temporary crit luck from zbiorowaCierpliwosc: 15 at level
        // 1 and 25 at level 2. It is cleared when the unit's next turn starts.
        if (obecnaJednostka.AIkontrolled == false && manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Mroczni")
        {
            if(manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].zbiorowaCierpliwosc == 1)
            {
                obecnaJednostka.tymczasoweSzczescieWartosc = 15;
            }
            else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].zbiorowaCierpliwosc == 2)
            {
                obecnaJednostka.tymczasoweSzczescieWartosc = 25;
            }
            obecnaJednostka.tymczasoweSzczescie = true;
        }
        zapiski.przesun(obecnaJednostka.typ.nazwa[obecnaJednostka.frakcja] + " szykuje się do obrony");
        // fazaAtaku is cleared after the turn has already passed, so the attack phase never
        // carries over to the next unit.
        KolejnyWInicjatywie();
        fazaAtaku = false;
    }

    /// <summary>
    /// Checks cells around odKogo at integer offsets up to the current unit's range, leaving out
    /// odKogo's own cell. It returns the cell nearest to the current unit that is closer than 20,
    /// its speed and its range, and not exactly occupied by a unit of the opposing side. The result
    /// is (0,0,0) when no cell qualifies.
    /// </summary>
    public Vector3 szukanieKratek(OddziałJednostek odKogo)
    {
        float odległość, najkrótsza; najkrótsza = 20f;
        Vector3 actualPos = new Vector3(0, 0, 0);
        bool zajeta = false;
        int posun = obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja];
        for (int i = -posun; i <= posun; i++)
        {
            for (int j = -posun; j <= posun; j++)
            {
                if (i != 0 || j != 0)
                {
                    zajeta = false;
                    Vector3 mniejszaOdleglosc;
                    mniejszaOdleglosc.x = obecnaJednostka.gameObject.transform.position.x - (odKogo.gameObject.transform.position.x + i);
                    mniejszaOdleglosc.y = obecnaJednostka.gameObject.transform.position.y - (odKogo.gameObject.transform.position.y + j);
                    mniejszaOdleglosc.z = 0;
                    odległość = mniejszaOdleglosc.magnitude;
                    if (obecnaJednostka.numerWWalce < 5)
                    {
                        for (int k = 0; k < armiaBroniaca.Length; k++)
                        {
                            if (armiaBroniaca[k].gameObject.transform.position == odKogo.gameObject.transform.position + new Vector3(i, j, 0))
                            {
                                zajeta = true;
                            }
                        }
                    }
                    else
                    {
                        for (int k = 0; k < armiaAtakujaca.Length; k++)
                        {
                            if (armiaAtakujaca[k].gameObject.transform.position == odKogo.gameObject.transform.position + new Vector3(i, j, 0))
                            {
                                zajeta = true;
                            }
                        }
                    }
                    if (odległość< najkrótsza && odległość < obecnaJednostka.typ.predkosc[obecnaJednostka.frakcja] && zajeta ==false && odległość < obecnaJednostka.typ.zasieg[obecnaJednostka.frakcja])
                    {
                        actualPos.x = odKogo.gameObject.transform.position.x + i;
                        actualPos.y = odKogo.gameObject.transform.position.y + j;
                        najkrótsza = odległość;
                    }
                }
            }
        }
        return actualPos;
    }

    /// <summary>
    /// True when the two points are less than 0.5 apart in x and y. z is ignored.
    /// </summary>
    public bool otoczeniePunktu(Vector3 obiekt, Vector3 stacjonarny)
    {
        bool result = false;
        Vector3 mniejszaOdleglosc;
        mniejszaOdleglosc.x = obiekt.x - stacjonarny.x;
        mniejszaOdleglosc.y = obiekt.y - stacjonarny.y;
        mniejszaOdleglosc.z = 0;
        if (mniejszaOdleglosc.magnitude < 0.5f)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Returns true when any of the ten slot units, occupied or not, stands within 0.5 of gdzie.
    /// </summary>
    public bool PanTuNieStal(Vector3 gdzie)
    {
        bool zajeta = false;
        for (int i = 0; i < armiaAtakujaca.Length; i++)
        {
            if (otoczeniePunktu(gdzie, armiaAtakujaca[i].gameObject.transform.position) || otoczeniePunktu(gdzie, armiaBroniaca[i].gameObject.transform.position))
            {
                zajeta = true;
            }
        }
        return zajeta;
    }

    /// <summary>
    /// Initiative modifier from the morale of obecnaJednostka's player: below 3 gives −2, 3–4 gives
    /// −1, 5–8 gives +1 and 9 or more gives +2. It returns 0 when there is no current unit or
    /// aktualnyGracz is not below liczbaGraczy.
    /// </summary>
    int faktycznyModyfikator()
    {
        int result = 0;
        if (obecnaJednostka != null && manadzerTury.aktualnyGracz < manadzerTury.liczbaGraczy)
        {
            if (manadzerTury.gracze[obecnaJednostka.numerGracza].drzewka.ludzieDrzewo[obecnaJednostka.numerGracza].morale < 3)
            {
                result = -2;
            }
            else
            if (manadzerTury.gracze[obecnaJednostka.numerGracza].drzewka.ludzieDrzewo[obecnaJednostka.numerGracza].morale < 5)
            {
                result = -1;
            }
            else
            if (manadzerTury.gracze[obecnaJednostka.numerGracza].drzewka.ludzieDrzewo[obecnaJednostka.numerGracza].morale < 9)
            {
                result = 1;
            }
            else
            {
                result = 2;
            }
        }
        return result;
    }

    /// <summary>
    /// Adds per-soldier matchup bonuses times the soldier count: the defender's bonus goes to the
    /// counter and the attacker's bonus to the strike. A type carrying several of the light, heavy
    /// and shooter flags stacks all the matching bonuses.
    /// </summary>
    public void bonusy(OddziałJednostek atakujacy, OddziałJednostek broniacy)
    {
        if (atakujacy.typ.lekka[atakujacy.frakcja] == true)
        {
            obrazeniaObrona += broniacy.typ.bonusPrzeciwkoLekkim[broniacy.frakcja] * broniacy.liczebność;
        }
        if (atakujacy.typ.ciezka[atakujacy.frakcja] == true)
        {
            obrazeniaObrona += broniacy.typ.bonusPrzeciwkoCiezkim[broniacy.frakcja] * broniacy.liczebność;
        }
        if (atakujacy.typ.strzelec[atakujacy.frakcja] == true)
        {
            obrazeniaObrona += broniacy.typ.bonusPrzeciwkoStrzelcom[broniacy.frakcja] * broniacy.liczebność;
        }
        if (broniacy.typ.lekka[broniacy.frakcja] == true)
        {
            obrazeniaAtak += atakujacy.typ.bonusPrzeciwkoLekkim[atakujacy.frakcja] * atakujacy.liczebność;
        }
        if (broniacy.typ.ciezka[broniacy.frakcja] == true)
        {
            obrazeniaAtak += atakujacy.typ.bonusPrzeciwkoCiezkim[atakujacy.frakcja] * atakujacy.liczebność;
        }
        if (broniacy.typ.strzelec[broniacy.frakcja] == true)
        {
            obrazeniaAtak += atakujacy.typ.bonusPrzeciwkoStrzelcom[atakujacy.frakcja] * atakujacy.liczebność;
        }
    }
}
