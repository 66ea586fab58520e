/*
 * Runs one player's dark skill tree in Unity: clicking a skill button opens an info panel,
 * confirming spends a point and raises the level counter whose effect string matches, and later
 * handlers read those counters to decide what they grant. The level counters gate three side
 * features: sacrificing a unit stack, forced labour in owned buildings, and the village choice and
 * resurrection panels. Resurrection follows a fixed order: wskrzeszajsko opens the panel and sets
 * the limits, the plus and minus buttons pick counts, and zaplacPrzebici or zaplacDusze charge
 * gold and iron and add the units to cel. Nearly every handler does nothing unless numerGracza
 * equals manadzerTury.aktualnyGracz. Update wires the skill buttons once, refreshes labels and
 * button visibility every frame, and turns purchase totals into attack upgrades.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DrzewkoMroczni : MonoBehaviour
{
    /// <summary>
    /// Index of the player that owns this tree; it is compared with the current player and also
    /// indexes every per-player ukonczone array.
    /// </summary>
    public int numerGracza;
    
    // wszystkie punkty poświęcenia
    public Umiejetnosc[] umiejetnosci;

    // armie
    public PanelArmii panel;

    //specjalne umiejętnosci
    public TurnAndGame manadzerTury;
    /// <summary>
    /// Index into umiejetnosci of the skill last opened with przyciskUmiejetnosc; potwierdz
    /// upgrades this entry and Update checks it to show or hide the confirm button.
    /// </summary>
    public int zaznaczona;

    /// <summary>
    /// Start marks this skill as completed for the owner, so skills that list it in wymagania can
    /// pass sprawdzanie from the beginning.
    /// </summary>
    public Umiejetnosc bazowo;
    
    // interfejsy
    public GameObject info;
    public Text opis;
    public Text nazwa;
    public Button wyjscieZOpisu, potwierdzenie;
    public Image obrazek;

    // punkty poświęcenia
    public int punkty;

    // bezwładność duszy
    public string przerywnik;
    /// <summary>
    /// Each counter is the number of times potwierdz matched a skill with the corresponding effect
    /// string; other methods compare it to exact levels, such as bezWytchnienia == 3 or NowiRekruci
    /// == 1 or 2.
    /// </summary>
    public int siłaJednejWoli;
    public int ZywiOrazMartwi;
    public int NowiRekruci;
    public int bezWytchnienia;
    public int zbrodnieWojenne;
    public int zbiorowaCierpliwosc;
    public int pracePrzymusowe;
    public int wiedzaToPotega;
    public int bezwladnoscDuszy;

    public string przerywnik2;
    /// <summary>
    /// wartoscDuszy starts at 40 and is changed by razNaTak, przymus, the Wiedza to potega skill
    /// and the fourth Zbrodnie wojenne level. przymus adds what it takes to zuzytaDusza and sets
    /// czasTrwaniaZuzycia to 2.
    /// </summary>
    public int wartoscDuszy, zuzytaDusza, czasTrwaniaZuzycia;
    /// <summary>
    /// Update recounts liczbaJednostek every frame of the owner's turn, and wartoscBezwladnosci
    /// reads that cached value; bonus is the soul value divided by units plus one.
    /// </summary>
    public int liczbaJednostek, bonus;

    /// <summary>
    /// Village choice panel: nowiRekrut opens it, and razNaTak or razNaNie close it after applying
    /// their reward.
    /// </summary>
    public GameObject losWioski;
    public Button tak, nie;
    public Text xpGain, alternatywa;

    public GameObject wskrzeszanie;
    public Button zamknijWskrzeszanie;
    public Button plusPrzebici;
    /// <summary>
    /// Upper bound for lPrzebici. wskrzeszajsko sets it, and a payment or closing the panel sets it
    /// back to 0, which disables the plus button.
    /// </summary>
    public int maxPrzebici;
    public int lPrzebici;
    public Text liczbaPrzebici;
    public Button minusPrzebici;
    public Button plusDusze;
    public int lDusze;
    public int maxDusze;
    public Text liczbaDusze;
    public Button minusDusze;
    public Button ZaplacPrzebici;
    public Text cenaPrzebici;
    public Button ZaplacDusze;
    public Text cenaDusze;
    /// <summary>
    /// Army that receives resurrected units; both payment methods read its jednostki, so it must
    /// point at an army before they run.
    /// </summary>
    public Armia cel;
    /// <summary>
    /// Set after every successful payment; while it is true, wskrzeszajsko no longer opens the
    /// resurrection panel.
    /// </summary>
    public bool raz;

    public Button poswiecenie;
    public Button przymusowo;
    public Text bonusArmii, wartoscDuszyText, liczbaJednostekText;
    /// <summary>
    /// Running totals of bought units. Update turns each full 20 above the threshold into one
    /// attack point, for example 25 gives +1 attack and leaves 5.
    /// </summary>
    public int licznikPrzebitych, licznikDusz;

    // Start is called before the first frame update
    void Start()
    {
        // Label and field both start at a soul value of 40 and zero units; Update replaces these
        // labels once the owner's turn begins.
        wartoscDuszyText.text = 40.ToString();
        liczbaJednostekText.text = 0.ToString();
        wartoscDuszy = 40;
        liczbaJednostek = 0;
        // Connects the static panel buttons; the skill buttons are connected later in Update.
        tak.onClick.AddListener(razNaTak);
        nie.onClick.AddListener(razNaNie);
        zamknijWskrzeszanie.onClick.AddListener(zamknijWsk);
        plusPrzebici.onClick.AddListener(wiecejPrzebici);
        minusPrzebici.onClick.AddListener(mniejPrzebici);
        plusDusze.onClick.AddListener(wiecejDusze);
        minusDusze.onClick.AddListener(mniejDusze);
        ZaplacPrzebici.onClick.AddListener(zaplacPrzebici);
        ZaplacDusze.onClick.AddListener(zaplacDusze);
        przymusowo.onClick.AddListener(przymus);
        poswiecenie.onClick.AddListener(poswiec);
        wyjscieZOpisu.onClick.AddListener(wyjscie);
        potwierdzenie.onClick.AddListener(potwierdz);
        lPrzebici = 0;
        lDusze = 0;
        zaznaczona = 0;
        // Without this, a skill whose all-of requirement lists the base skill could never be
        // confirmed.
        bazowo.ukonczone[numerGracza] = true;
    }

    /// <summary>
    /// Keeps the skill buttons from receiving a second set of listeners in later frames.
    /// </summary>
    bool podpieto;
    // Update is called once per frame
    void Update()
    {
        // Wires only when the first skill exists and has no listeners set in the Inspector. Each
        // lambda captures a literal index, so a button always reports its own slot to
        // przyciskUmiejetnosc.
        if(umiejetnosci[0] && umiejetnosci[0].ja.onClick.GetPersistentEventCount() == 0 && !podpieto)
        {
            podpieto = true;
            umiejetnosci[0].ja.onClick.AddListener(() => {przyciskUmiejetnosc(0);} );
            umiejetnosci[1].ja.onClick.AddListener(() => {przyciskUmiejetnosc(1);} );
            umiejetnosci[2].ja.onClick.AddListener(() => {przyciskUmiejetnosc(2);} );
            umiejetnosci[3].ja.onClick.AddListener(() => {przyciskUmiejetnosc(3);} );
            umiejetnosci[4].ja.onClick.AddListener(() => {przyciskUmiejetnosc(4);} );
            umiejetnosci[5].ja.onClick.AddListener(() => {przyciskUmiejetnosc(5);} );
            umiejetnosci[6].ja.onClick.AddListener(() => {przyciskUmiejetnosc(6);} );
            umiejetnosci[7].ja.onClick.AddListener(() => {przyciskUmiejetnosc(7);} );
            umiejetnosci[8].ja.onClick.AddListener(() => {przyciskUmiejetnosc(8);} );
            umiejetnosci[9].ja.onClick.AddListener(() => {przyciskUmiejetnosc(9);} );
            umiejetnosci[10].ja.onClick.AddListener(() => {przyciskUmiejetnosc(10);} );
            umiejetnosci[11].ja.onClick.AddListener(() => {przyciskUmiejetnosc(11);} );
            umiejetnosci[12].ja.onClick.AddListener(() => {przyciskUmiejetnosc(12);} );
            umiejetnosci[13].ja.onClick.AddListener(() => {przyciskUmiejetnosc(13);} );
            umiejetnosci[14].ja.onClick.AddListener(() => {przyciskUmiejetnosc(14);} );
            umiejetnosci[15].ja.onClick.AddListener(() => {przyciskUmiejetnosc(15);} );
            umiejetnosci[16].ja.onClick.AddListener(() => {przyciskUmiejetnosc(16);} );
            umiejetnosci[17].ja.onClick.AddListener(() => {przyciskUmiejetnosc(17);} );
            umiejetnosci[18].ja.onClick.AddListener(() => {przyciskUmiejetnosc(18);} );
            umiejetnosci[19].ja.onClick.AddListener(() => {przyciskUmiejetnosc(19);} );
            umiejetnosci[20].ja.onClick.AddListener(() => {przyciskUmiejetnosc(20);} );
            umiejetnosci[21].ja.onClick.AddListener(() => {przyciskUmiejetnosc(21);} );
            umiejetnosci[22].ja.onClick.AddListener(() => {przyciskUmiejetnosc(22);} );
        }
        // The per-frame refresh below runs only during the owner's turn; other players' turns just
        // hide the two action buttons.
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // The label shows the count and twice the gold price per unit times the count, for
            // example 3 units at koszt[1] = 10 show "Koszt: 3 , 60".
            cenaPrzebici.text = "Koszt: " + lPrzebici + " , " + (2 * manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].koszt[1] * lPrzebici);
            cenaDusze.text = "Koszt: " + lDusze + " , " + (2 * manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].koszt[1] * lDusze);
            liczbaJednostek = manadzerTury.gracze[manadzerTury.aktualnyGracz].liczenieJednostek();
            // The +1 keeps the division defined with no units; for example 40 / (9 + 1) gives 4,
            // and integer division drops the remainder.
            bonus = wartoscDuszy/(liczbaJednostek + 1);
            liczbaPrzebici.text = lPrzebici.ToString();
            liczbaDusze.text = lDusze.ToString();
            // The forced labour button is only switched on here; during the owner's turn it stays
            // visible once the skill has a level.
            if(pracePrzymusowe > 0)
            {
                if(!przymusowo.gameObject.activeSelf)
                przymusowo.gameObject.SetActive(true);
            }
            if(siłaJednejWoli > 0)
            {
                poswiecenie.gameObject.SetActive(true);
            }
            else
            {
                poswiecenie.gameObject.SetActive(false);
            }
            // Shows the soul multiplier of the army selected in the panel, if there is one; the
            // label keeps its old text when none is selected.
            if(panel.zaznaczonaArmia)
            {
                bonusArmii.text = panel.zaznaczonaArmia.mnoznikDuszy.ToString();
            }
            // The confirm button needs the selected skill unfinished, its requirements met and a
            // point available. potwierdz itself rechecks only the first and last of these, so
            // requirement checking rests on the button being hidden.
            if(umiejetnosci[zaznaczona].ukonczone[numerGracza] == false && sprawdzanie(umiejetnosci[zaznaczona]) == true && punkty > 0)
            {
                potwierdzenie.gameObject.SetActive(true);
            }
            else
            {
                potwierdzenie.gameObject.SetActive(false);
            }
            wartoscDuszyText.text = wartoscDuszy.ToString();
            liczbaJednostekText.text = liczbaJednostek.ToString();
            if(siłaJednejWoli < 1) poswiecenie.gameObject.SetActive(false);
        }
        else
        {
            poswiecenie.gameObject.SetActive(false);
            przymusowo.gameObject.SetActive(false);
        }
        // This conversion runs every frame whatever the turn, but only from the second Zywi oraz
        // martwi level. Each frame moves at most one batch of 20 per unit type.
        if(ZywiOrazMartwi > 1)
        {
            if(licznikPrzebitych > 20)
            {
                // The upgrade goes to the unit types of this player's capital, type 1 for Przebici
                // and type 2 for Dusze.
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[1].atak[1] += 1;
                licznikPrzebitych -= 20;
            }
            if(licznikDusz > 20)
            {
                manadzerTury.wszystkieStolice[numerGracza].mojeTypy.typyJednostek[2].atak[1] += 1;
                licznikDusz -= 20;
            }
        }
    }

    /// <summary>
    /// Resets only the soul label to 40, not the wartoscDuszy field; Update rewrites the label from
    /// the field on the next frame of the owner's turn.
    /// </summary>
    public void poczatek()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            wartoscDuszyText.text = 40.ToString();
            liczbaJednostekText.text = manadzerTury.gracze[manadzerTury.aktualnyGracz].liczenieJednostek().ToString();
        }
    }

    // okienko postwierdzenie
    public void potwierdz()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // The effect string must match one of the literals below exactly. A skill with any
            // other effect is still marked done and still costs a point.
            if(umiejetnosci[zaznaczona].ukonczone[numerGracza] == false && punkty > 0)
            {
                if(umiejetnosci[zaznaczona].efekt == "Siła jednej woli")
                {
                    siłaJednejWoli += 1;
                }
                else if(umiejetnosci[zaznaczona].efekt == "Zywi oraz martwi")
                {
                    ZywiOrazMartwi += 1;   
                }
                else if(umiejetnosci[zaznaczona].efekt == "Nowi rekruci")
                {
                    NowiRekruci += 1;
                }
                else if(umiejetnosci[zaznaczona].efekt == "Bez wytchnienia")
                {
                    bezWytchnienia += 1;
                    // Every level sets the flag on all armies in the array; only reaching exactly
                    // level 3 adds 5 maximum points, once, to the armies present at that moment.
                    for(int i = 0; i < manadzerTury.gracze[numerGracza].armieGracza.Length; i++)
                        manadzerTury.gracze[numerGracza].armieGracza[i].bezWytchnienia = true;
                    if(bezWytchnienia == 3)
                    {
                        for(int i = 0; i < manadzerTury.gracze[numerGracza].armieGracza.Length; i++)
                        {
                            manadzerTury.gracze[numerGracza].armieGracza[i].maxPoints += 5;
                        }
                    }
                }
                else if(umiejetnosci[zaznaczona].efekt == "Zbrodnie wojenne")
                {
                    zbrodnieWojenne += 1; 
                }
                else if(umiejetnosci[zaznaczona].efekt == "Zbiorowa cierpliwosc")
                {
                    zbiorowaCierpliwosc += 1;
                }
                else if(umiejetnosci[zaznaczona].efekt == "Prace przymusowe")
                {
                    pracePrzymusowe += 1;
                }
                else if(umiejetnosci[zaznaczona].efekt == "Wiedza to potega")
                {
                    wiedzaToPotega += 1;
                    // Adds three times the hero's intelligence, for example intelligence 4 adds 12
                    // to the soul value.
                    wartoscDuszy += 3 * manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.inteligencja;
                }
                else if(umiejetnosci[zaznaczona].efekt == "Bezwladnosc duszy")
                {
                    bezwladnoscDuszy += 1; 
                }
                // Closing the info panel and marking the skill done stop the same skill from being
                // bought twice.
                info.gameObject.SetActive(false);
                umiejetnosci[zaznaczona].ukonczone[numerGracza] = true;
                punkty -= 1;
            }
        }
    }

    /// <summary>
    /// Called through the lambdas wired in Update; it fills the info panel from the chosen skill
    /// and remembers the index for potwierdz.
    /// </summary>
    public void przyciskUmiejetnosc(int numer)
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            info.gameObject.SetActive(true);
            opis.text = umiejetnosci[numer].text;
            obrazek.sprite = umiejetnosci[numer].obraz;
            nazwa.text = umiejetnosci[numer].nazwa;
            zaznaczona = numer;
        }
    }

    public void wyjscie()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // If the current army is still moving, it goes back to its start position, gets its
            // travel points back and stops; zniszczenie is then set on the movement manager.
            if(manadzerTury.movMan.aktualnaArmia.isMoving == true)
            {
                manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
                manadzerTury.movMan.aktualnaArmia.movementPoints += manadzerTury.movMan.punktyNaPodroz;
                manadzerTury.movMan.aktualnaArmia.isMoving = false;
                manadzerTury.movMan.zniszczenie = true;
            }
            if(info.gameObject.activeSelf)
            {
                info.gameObject.SetActive(false);
            }
        }
    }

    // sprawdza, czy są rozwinięte zależności
    public bool sprawdzanie(Umiejetnosc obiektBadawczy)
    {
        // With alboAlbo set, one completed requirement is enough; otherwise every requirement must
        // be complete. An empty wymagania gives false in the any-of case and true in the all-of
        // case, and any other player always gets false.
        bool dobrze = false;
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            if(obiektBadawczy.alboAlbo == true)
            {    
                for(int i = 0; i < obiektBadawczy.wymagania.Length; i++)
                {
                    if(umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone[numerGracza] == true)
                    {
                        dobrze = true;
                    }
                }
            }
            else
            {
                dobrze = true;
                for(int i = 0; i < obiektBadawczy.wymagania.Length; i++)
                {
                    if(umiejetnosci[obiektBadawczy.wymagania[i]].ukonczone[numerGracza] == false)
                    {
                        dobrze = false;
                    }
                }
            }
        }
        return dobrze;
    }

    /// <summary>
    /// Opens the village choice only if the skill has at least one level. Level 1 shows the smaller
    /// rewards and every higher level shows the larger ones.
    /// </summary>
    public void nowiRekrut()
    {
        if(numerGracza == manadzerTury.aktualnyGracz && NowiRekruci > 0)
        {
            losWioski.gameObject.SetActive(true);
            if(NowiRekruci == 1)
            {
                xpGain.text = "+ 200 PD";
                alternatywa.text = "+3 przebici+ 10% duszy";
            }
            else
            {
                xpGain.text = "+ 400 PD";
                alternatywa.text = "+5 przebici+ 20% duszy";
            }
        }
    }

    public void razNaNie()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // Only exactly level 1 gives 200 experience and only exactly level 2 gives 400; the
            // panel closes and the interfaces come back either way.
            if(NowiRekruci == 1)
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.xpGain(200);
            }
            else if(NowiRekruci == 2)
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.xpGain(400);
            }
            losWioski.gameObject.SetActive(false);
            manadzerTury.movMan.ujawnienieInterfejsów();
        }
    }

    public void razNaTak()
    {
        // The soul value is copied to float so that the percentage can be applied, and the cast
        // back truncates. For example 45 × 1.1 = 49.5 becomes 49, and 40 × 1.2 becomes 48.
        float nowaWartosc = wartoscDuszy;
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            if(NowiRekruci == 1)
            {
                nowaWartosc *= 1.1f;
                wartoscDuszy = (int)nowaWartosc;
                // freeDwa on the player's capital grows by 3 or 5 alongside the soul bonus.
                manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.freeDwa += 3;
            }
            else if(NowiRekruci == 2)
            {
                nowaWartosc *= 1.2f;
                wartoscDuszy = (int)nowaWartosc;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.freeDwa += 5;
            }
            losWioski.gameObject.SetActive(false);
            manadzerTury.movMan.ujawnienieInterfejsów();
        }
    }

    /// <summary>
    /// Returns the end-of-turn bonus from the unit count cached by Update, for the owner only; any
    /// level other than 1 or 2 gives 0.
    /// </summary>
    public int wartoscBezwladnosci()
    {
        int bonusNaKoniecTury = 0;
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // Level 1 uses bands of 12 units starting at 13, so 30 units fall into the 25 to 36
            // band and give 2, and 61 or more gives the maximum of 5.
            if(bezwladnoscDuszy == 1)
            {
                if(liczbaJednostek < 13)
                {
                    bonusNaKoniecTury = 0;
                }
                else if(liczbaJednostek < 25)
                {
                    bonusNaKoniecTury = 1;
                }
                else if(liczbaJednostek < 37)
                {
                    bonusNaKoniecTury = 2;
                }
                else if(liczbaJednostek < 49)
                {
                    bonusNaKoniecTury = 3;
                }
                else if(liczbaJednostek < 61)
                {
                    bonusNaKoniecTury = 4;
                }
                else
                {
                    bonusNaKoniecTury = 5;
                }
            }
            else if(bezwladnoscDuszy == 2)
            {
                // Level 2 starts at 1 even with no units and uses uneven bands, so 30 units fall
                // into the 29 to 36 band and give 4, and 64 or more gives 8.
                if(liczbaJednostek < 10)
                {
                    bonusNaKoniecTury = 1;
                }
                else if(liczbaJednostek < 19)
                {
                    bonusNaKoniecTury = 2;
                }
                else if(liczbaJednostek < 29)
                {
                    bonusNaKoniecTury = 3;
                }
                else if(liczbaJednostek < 37)
                {
                    bonusNaKoniecTury = 4;
                }
                else if(liczbaJednostek < 46)
                {
                    bonusNaKoniecTury = 5;
                }
                else if(liczbaJednostek < 55)
                {
                    bonusNaKoniecTury = 6;
                }
                else if(liczbaJednostek < 64)
                {
                    bonusNaKoniecTury = 7;
                }
                else
                {
                    bonusNaKoniecTury = 8;
                }
            }
        }
        return bonusNaKoniecTury;
    }

    /// <summary>
    /// Counts the current player's buildings whose aktywnyDlaGracza entry for that player is true;
    /// another player's turn yields 0.
    /// </summary>
    public int liczenieKopalni()
    {
        int wynik = 0;
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            for(int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].Budynki.Length; i++)
            {
                if(manadzerTury.gracze[manadzerTury.aktualnyGracz].Budynki[i].aktywnyDlaGracza[manadzerTury.gracze[manadzerTury.aktualnyGracz].numerGracza] == true)
                { wynik += 1; }   
            }
        }
        return wynik;
    }

    // przycisk umiejetnosc prac przymus
    public void przymus()
    {
        liczenieKopalni();
        int racja = 0;
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            if(pracePrzymusowe > 0)
            {
                // Only buildings active for the current player are changed. Each one is set to its
                // boosted output for one turn and adds its soul cost to racja.
                for(int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].Budynki.Length; i++)
                {
                    if(manadzerTury.gracze[manadzerTury.aktualnyGracz].Budynki[i].aktywnyDlaGracza[manadzerTury.gracze[manadzerTury.aktualnyGracz].numerGracza] == true)
                    {
                        // Level 1 costs 5 soul per building for output 2, and higher levels cost 4
                        // for output 3; for example 3 active buildings at level 1 take 15.
                        if(pracePrzymusowe == 1)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].Budynki[i].output = 2;
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].Budynki[i].czasTrwania = 1;
                            racja += 5;
                        }
                        else
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].Budynki[i].output = 3;
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].Budynki[i].czasTrwania = 1;
                            racja += 4;
                        }
                    }
                }
                // The cost is taken from the soul value without checking that enough is left, and
                // czasTrwaniaZuzycia is set to 2 on each use.
                wartoscDuszy -= racja;
                zuzytaDusza += racja;
                czasTrwaniaZuzycia = 2;
            }
        }
    }

    public void mniejPrzebici()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            if(lPrzebici > 0)
            {
                // Holding Left Shift drops the count straight to 0 instead of stepping down by
                // one.
                if(Input.GetKey(KeyCode.LeftShift) == false) 
                {
                    lPrzebici -=1;
                    liczbaPrzebici.text = lPrzebici.ToString();
                }
                else
                {
                    lPrzebici = 0;
                    liczbaPrzebici.text = "0";
                }
            }
        }
        
    }

    public void wiecejPrzebici()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // At the limit nothing happens, and with maxPrzebici at 0 the count cannot rise at
            // all; Shift jumps straight to the limit.
            if(lPrzebici < maxPrzebici)
            {
                if(Input.GetKey(KeyCode.LeftShift) == false) 
                {
                    lPrzebici +=1;
                    liczbaPrzebici.text = lPrzebici.ToString();
                }
                else
                {
                    lPrzebici = maxPrzebici;
                    liczbaPrzebici.text = maxPrzebici.ToString();
                }
            }
        }
        
    }

    public void mniejDusze()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // Same rule as mniejPrzebici, applied to the Dusze count.
            if(lDusze > 0)
            {
                if(Input.GetKey(KeyCode.LeftShift) == false) 
                {
                    lDusze -=1;
                    liczbaDusze.text = lDusze.ToString();
                }
                else
                {
                    lDusze = 0;
                    liczbaDusze.text = "0";
                }
            }
        }
        
    }

    public void wiecejDusze()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // Same rule as wiecejPrzebici, bounded by maxDusze.
            if(lDusze < maxDusze)
            {
                if(Input.GetKey(KeyCode.LeftShift) == false) 
                {
                    lDusze +=1;
                    liczbaDusze.text = lDusze.ToString();
                }
                else
                {
                    lDusze = maxDusze;
                    liczbaDusze.text = maxDusze.ToString();
                }
            }
        }
        
    }

    public void zaplacPrzebici()
    {
        bool ok = false;
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // Gold must cover the count times the unit type 1 price and iron must cover 3 per
            // unit. For example 4 units at price 10 need 40 gold and 12 iron.
            if(manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= lPrzebici * manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].koszt[1] && manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo >= lPrzebici * 3)
            {
                // An existing stack of level 2 and faction 1 is topped up first; only if none
                // exists is the first empty slot, level 0, turned into such a stack.
                for(int i = 0; i < cel.jednostki.Length; i++)
                {
                    if(cel.jednostki[i].poziomJednostki == 2 && cel.jednostki[i].frakcja == 1)
                    {
                        cel.jednostki[i].liczebność += lPrzebici;
                        ok = true;
                        break;
                    }
                }
                if(!ok)
                {
                    for(int i = 0; i < cel.jednostki.Length; i++)
                    {
                        if(cel.jednostki[i].poziomJednostki == 0)
                        {
                            cel.jednostki[i].poziomJednostki = 2;
                            cel.jednostki[i].frakcja = 1;
                            cel.jednostki[i].liczebność += lPrzebici;
                            ok = true;
                            break;
                        }
                    }
                }
                if(!ok) return; // no stack of theirs and no free slot: nothing paid
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= lPrzebici * manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].koszt[1];
                manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= lPrzebici * 3;
                // A zero count passes every check, so it still counts as a payment: it closes off
                // wskrzeszajsko and sets the army's victory flag.
                licznikPrzebitych += lPrzebici;
                lPrzebici = 0;
                // Zeroing the limit blocks the plus button until wskrzeszajsko opens the panel
                // again.
                maxPrzebici = 0;
                liczbaPrzebici.text = "0";
                cel.zwyciestwoPrzebici = true;
                raz = true;
            }
        }
    }

    public void zaplacDusze()
    {
        bool ok = false;
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // Uses the price of unit type 2 and 5 iron per unit; for example 2 units at price 15
            // need 30 gold and 10 iron.
            if(manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= lDusze * manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].koszt[1] && manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo >= 5 * lDusze)
            {
                // Same search as zaplacPrzebici, but for level 3 faction 1 stacks; unlike
                // zaplacPrzebici it does not set zwyciestwoPrzebici on the army.
                for(int i = 0; i < cel.jednostki.Length; i++)
                {
                    if(cel.jednostki[i].poziomJednostki == 3 && cel.jednostki[i].frakcja == 1)
                    {
                        cel.jednostki[i].liczebność += lDusze;
                        ok = true;
                        break;
                    }
                }
                if(!ok)
                {
                    for(int i = 0; i < cel.jednostki.Length; i++)
                    {
                        if(cel.jednostki[i].poziomJednostki == 0)
                        {
                            cel.jednostki[i].poziomJednostki = 3;
                            cel.jednostki[i].frakcja = 1;
                            cel.jednostki[i].liczebność += lDusze;
                            ok = true;
                            break;
                        }
                    }
                }
                if(!ok) return; // no stack of theirs and no free slot: nothing paid
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= lDusze * manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].koszt[1];
                manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= lDusze * 5;
                licznikDusz += lDusze;
                lDusze = 0;
                maxDusze = 0;
                liczbaDusze.text = "0";
                raz = true;
            }
        }
    }

    public void zamknijWsk()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            
            // The limits are zeroed only if the panel was open; the interfaces are brought back in
            // both cases.
            if(wskrzeszanie.gameObject.activeSelf)
            {
                wskrzeszanie.gameObject.SetActive(false);
                maxPrzebici = 0;
                maxDusze = 0;
            }
            manadzerTury.movMan.ujawnienieInterfejsów();
        }
    }

    /// <summary>
    /// Entry point for resurrection; it shows the panel with the given limits and does nothing
    /// while raz is set.
    /// </summary>
    public void wskrzeszajsko(int przebici, int dusze)
    {
        if(numerGracza == manadzerTury.aktualnyGracz && !raz)
        {
            wskrzeszanie.gameObject.SetActive(true);
            maxPrzebici = przebici;
            maxDusze = dusze;
        }
    }

    public void poswiec()
    {
        if(numerGracza == manadzerTury.aktualnyGracz)
        {
            // Needs a selected army that also has a selected stack, since every following step
            // reads zaznaczonyOddzial.
            if(panel.zaznaczonaArmia && panel.zaznaczonaArmia.zaznaczono)
            {
                // The stack is first turned into resources using its cost for its faction, its
                // level and its size.
                manadzerTury.gracze[manadzerTury.aktualnyGracz].zasobyZJednostki(panel.zaznaczonaArmia.zaznaczonyOddzial.typ.koszt[panel.zaznaczonaArmia.zaznaczonyOddzial.frakcja], panel.zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki, panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność);
                // Level 3 scales only the selected army's multiplier by 1 + 0.01 × level × size;
                // for example a level 2 stack of 10 gives × 1.2. Level 4 applies the same factor
                // to every active army, and other levels apply none.
                if(siłaJednejWoli == 3)
                {
                    panel.zaznaczonaArmia.mnoznikDuszy *= 1 + 0.01f * panel.zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki * panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność;
                }
                else if(siłaJednejWoli == 4)
                {
                    for(int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length; i++)
                    {
                        if(manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].aktywnosc)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].mnoznikDuszy *= 1 + 0.01f * panel.zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki * panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność;
                        }
                    }
                }
                if(zbrodnieWojenne > 0)
                {
                    // Integer division, for example supply 4 × 10 units / 3 gives 13.
                    int xp = panel.zaznaczonaArmia.zaznaczonyOddzial.typ.zaopatrzenie[panel.zaznaczonaArmia.zaznaczonyOddzial.frakcja] * panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność / 3;
                    // The thresholds are read from the current player's mroczniDrzewo entry, not
                    // from this instance. Each level above 0 adds one reward: hero experience of 3
                    // × xp, gold of 25 × xp, a random resource, and finally soul equal to the size
                    // above 15.
                    if(manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].zbrodnieWojenne > 0)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.xpGain(xp*3);
                        if(manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].zbrodnieWojenne > 1)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto += 25 * xp;
                        }
                        if(manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].zbrodnieWojenne > 2)
                        {
                            manadzerTury.losowyZasob(xp);
                        }
                        if(manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].zbrodnieWojenne > 3 && panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność > 15)
                        {
                             manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].wartoscDuszy += panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność - 15;
                        }
                    }
                }
                // Emptying the stack after reading its values keeps the rewards above based on its
                // old size; a slot set to level 0 can later be refilled by the payment methods.
                panel.zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki = 0;
                panel.zaznaczonaArmia.zaznaczonyOddzial.liczebność = 0;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieZaopatrzenia();
                // If no units are left, the army is marked inactive, so the level 4 multiplier and
                // similar loops skip it afterwards.
                if(panel.zaznaczonaArmia.wielkosc() <= 0)
                {
                    panel.zaznaczonaArmia.aktywnosc = false;
                }
            }
        }
    }
}
