/*
 * Runs one player's capital on the map. It is a clickable object that opens a panel with
 * sub-panels for building, recruiting units, trading resources, starting research and a
 * free-market lottery. Button handlers wired in Start change counters kept here and in the turn
 * manager's shared gracze array, such as gold, wood, iron, crystals, jasnostal, supply and
 * population. Update redraws colors, texts and sliders every frame, and it also runs the timed
 * market roll and finishes research. Most handlers first check that numerGracza equals
 * manadzerTury.aktualnyGracz, so only the owner's turn changes state. Finished buildings set flags
 * on statsy, and the recruit, trade and research paths read those flags back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Component on a capital object. Most public fields are scene references to panels, buttons and
/// texts assigned in the Unity inspector; the rest hold per-capital state that the handlers below
/// share.
/// </summary>
public class Stolica : MonoBehaviour
{
    //Zarządzanie stanem i zmiennymi stolicy
    public int numerGracza;

    //Panele dla Stolicy
    public GameObject PanelStolicy;
    public GameObject PanelBudowy;
    public GameObject PanelJednostek;
    public GameObject PanelWymiany;
    //Budowanie statuetki
    public GameObject stolicaLudzie;    //Będzie podmieniane na inne
    public GameObject stolicaMroczni;
    public GameObject stolicaLas;
    //Przyciski z panelu Stolicy
    public Button przyciskBudynki;
    public Button przyciskJednostki;
    public Button przyciskSurowce;
    public Button przyciskWrocMain;
    public Button przyciskWUlepszenia;
    public Button przyciskWrocBudowa;
    public Button budynekJednostkaJeden;
    public Button budynekJednostkaDwa;
    public Button budynekJednostkaTrzy;
    public Button budynekNaZloto;
    public Button budynekNaZaopatrzenie;
    public Button budynekWymian;
    public Button budynekUlepszen;
    public Button budynekPrzychodu;

    //Panel Opisu Budynku
    public GameObject opisBudynku;
    public Text nazwa;
    public Text kosztZloto;
    public Text kosztDrewno;
    public Text kosztZelazo;
    public Text kosztKrysztaly;
    public Text kosztJasnostal;
    public Text opis;
    public Button wyjscieOpis;
    public Button kupno;

    //Panel Jednostek
    public Text[] nazwaJednostki;
    public Button[] przyciskMinus;
    public Button[] przyciskPlus;
    public Text[] liczbaJednostek;
    public Text[] kosztJednostek;
    public Button[] przyciskInfo;
    public Button[] przyciskZatwierdz;
    //Info O Jednostkach
    public GameObject infoOJednostkach;
    public Button wyjscieZJednostek;
    public Text infoNazwa;
    public Text infoAtak;
    public Text infoObrona;
    public Text infoPredkosc;
    public Text infoInicjatywa;
    public Text infoObrazenia;
    public Text infoKryt;
    public Text infoZycie;
    public Text koszt;
    public Text zaopatrzenie;
    public Text opisJednostki;
    public Button wyjscie;

    //Panel Wymiany
    public Button wyjscieZWymiany;
    //Button Zlota Przed/Po
    public Button zlotoPrzed;
    public Button zlotoPo;
    //Button Zelaza Przed/Po
    public Button ZelazoPrzed;
    public Button ZelazoPo;
    //Button Drewna Przed/Po
    public Button DrewnoPrzed;
    public Button DrewnoPo;
    //Button Krysztalow Przed/Po
    public Button KrysztalyPrzed;
    public Button KrysztalyPo;
    //Button Jasnostali Przed/Po
    public Button JasnostalPrzed;
    public Button JasnostalPo;
    //Texty
    public Text cosPrzed;
    public Text zaCosPo;
    //Przyciski
    public Button plusDuzy;
    public Button minusDuzy;
    public Button potwierdzenieWymiany;

    //Manadzery
    public TurnAndGame manadzerTury;   //Kupuję zmienne i informacje stąd
    public MovementManager movMan;
    //Statuety
    public StatystykiStolica statsy;
    //Budynki
    public BudynkiZeStolicy[] doZbudowania;   //0-Trade 1-Ulepszenia 2- Jednostka1 3- Jednostka2 4- Jednostka3 5- Zloto 6- Zaopatrzenie 7- DochodZaTure
    //Jednostki
    public Jednostka[] jednostkiDoKupienia;     //0- Człowiek 1- Dwarf 2-Kusznik 3-Wampir 4-Nieumarły 5-Nietoperz

    /// <summary>
    /// przyciskBudowanie reads this index, so the buy button always acts on the building whose
    /// button was pressed last.
    /// </summary>
    public int numerZaznaczonegoBudynku;    //Od 0-7
    /// <summary>
    /// Faction column 0, 1 or 2, set by Update and informacjeOBudynku from the current player's
    /// frakcja string: Ludzie gives 0, Mroczni gives 1 and anything else gives 2. It picks the
    /// column in every per-faction cost and stat array.
    /// </summary>
    public int numerek;     //frakcja
    /// <summary>
    /// Set by every successful construction. While it is true, Update hides the buy button on the
    /// owner's turn and przyciskBudowanie refuses to build.
    /// </summary>
    public bool jedenNaTure;
    /// <summary>
    /// Resource names picked on the give side and the receive side of the trade panel. They must
    /// match the exact strings, diacritics included, that sprawdzanieMnoznikow, przyciskNaPlus and
    /// the confirm handler compare against.
    /// </summary>
    string zasóbPrzed;
    string zasóbPo;
    /// <summary>
    /// Running amounts to give and to receive. Both move in steps of mnoznikPrzed and mnoznikPo, so
    /// the pair stays in the trade ratio.
    /// </summary>
    int liczbaPrzed;
    int liczbaPo;
    /// <summary>
    /// Step sizes for one press of the trade plus or minus button, set by sprawdzanieMnoznikow.
    /// They are 0 for a same-resource pair, so such a trade can never grow above 0.
    /// </summary>
    int mnoznikPrzed;
    int mnoznikPo;
    /// <summary>
    /// Result of the last stock check in przyciskNaPlus.
    /// </summary>
    bool mozna;
    /// <summary>
    /// Pending recruitment for unit slots 0-2: the gold still to pay and the number of units
    /// picked. When coupons cover units, the price is lower than count times unit cost. Several
    /// handlers detect coupon use from exactly that gap.
    /// </summary>
    public int[] cenaZaJednostki;
    public int[] liczbaJednostki;
    public GameObject ramka;
    public StrefaStolicy strefa;
    public string przerwa;
    public GameObject panelUlepszen;
    //Wszystko do ulepszeń
    public Text atakNapis;
    public Text obronaNapis;
    public Text toTrzecieNapis;
    public Button atakButton;
    public Button obronaButton;
    public Button toTrzecieButton;

    //Przycisk wejściowy
    public Button wyjscieUlepszenia;

    /// <summary>
    /// Research state for tracks 0-2. ukonczenieBadania ties each track to the unit type with the
    /// same index. badanie marks a running study, and dzienBadania holds its day count, which
    /// Update copies into the slider.
    /// </summary>
    public Slider[] czasBadan;
    public bool[] badanie;
    public int[] dzienBadania;
    public Typy mojeTypy;

    //Odwołania do kolorów wewnątrz Unity
    public Color kolorJeden;    //Miedziany
    public Color kolorDwa;      //Złoty
    /// <summary>
    /// Free-recruit coupons for unit slots 0, 1 and 2. Each coupon lets one unit of that slot be
    /// picked without adding its cost to cenaZaJednostki.
    /// </summary>
    public int freeJeden;
    public int freeDwa;
    public int freeTsy;
    public Text kuponJeden;
    public Text kuponDwa;
    public Text kupotTrzy;
    /// <summary>
    /// Scratch double that przyciskKup and ukonczenieBadania reuse to compute forest bonuses before
    /// truncating them to int.
    /// </summary>
    private double bonusEkosystemu;

    public Wizja wizja;
    /// <summary>
    /// When set, Update hides wizja for one frame, shows it again on the next frame, and then
    /// clears the flag.
    /// </summary>
    public bool snap;

    /// <summary>
    /// Tutorial hints shown on hover. Which one appears depends on manadzerTury.wzkazówki.stolica,
    /// which clicks on the capital and the build button raise.
    /// </summary>
    public string tekst;
    public string tekst2;

    public Button wolnyRynek;
    /// <summary>
    /// Turns left before the next free-market roll. Update rolls when this reaches 0 and then
    /// resets it.
    /// </summary>
    public int licznikRynku;
    public GameObject panelRynku;
    public Button wyjscieRynek;
    public Text[] szanseRynkuCywilne;
    public Text[] szanseRynkuWojskowe;
    public Text licznikR;
    public Text wartoscRynku;
    /// <summary>
    /// Market potential built up by confirmed trades. Every full 50 points adds 1% to market
    /// rewards, and it returns to 0 after each roll.
    /// </summary>
    public int wartoscR;
    /// <summary>
    /// Base sizes of the four civil outcomes and the four military outcomes of a market roll,
    /// before the wartoscR percentage is applied. Civil: morale, movement points, growth percent,
    /// experience percent. Military: upgrade cost cut, unit cost cut, max healing, crossbow max
    /// damage.
    /// </summary>
    public float[] bazoweCywilne;
    public float[] bazoweWojskowe;
    public Text[] wartosciCywilne;
    public Text[] wartosciWojskowe;
    public string popUP;
    public string popUP1;
    /// <summary>
    /// The amount last taken off every unit cost by the military market outcome, plus a flag that
    /// the cut happened.
    /// </summary>
    public int odjeteKoszty;
    public bool odjetoKoszty;
    public PopUP[] popy;
    /// <summary>
    /// Cumulative thresholds for the first three outcomes of a market roll. A draw above the third
    /// threshold, up to 100, selects the fourth outcome.
    /// </summary>
    public float[] maleSzanse1;
    public MusicManadzer muzuka;

    // Start is called before the first frame update
    void Start()
    {
        // The zone object gets the same owner index, so its checks refer to this capital's player.
        strefa.numerGracza = numerGracza;
        //Listenery Kliknięć
        przyciskBudynki.onClick.AddListener(wejscieWBudowe);
        przyciskJednostki.onClick.AddListener(wejscieWJednostki);
        przyciskSurowce.onClick.AddListener(wejscieWWymiane);
        przyciskWrocBudowa.onClick.AddListener(wejscieWBudowe);
        wyjscieZJednostek.onClick.AddListener(wejscieWJednostki);
        wyjscieZWymiany.onClick.AddListener(wejscieWWymiane);
        przyciskWrocMain.onClick.AddListener(wyjscieZeStolicy);
        wyjscieOpis.onClick.AddListener(wyjscieZOpisuBudynku);
        //Listenery Panelu Budowy//
        budynekWymian.onClick.AddListener(przyciskTrade);
        budynekUlepszen.onClick.AddListener(przyciskUpgrade);
        budynekJednostkaJeden.onClick.AddListener(przyciskJednostkaJeden);
        budynekJednostkaDwa.onClick.AddListener(przyciskJednostkaDwa);
        budynekJednostkaTrzy.onClick.AddListener(przyciskJednostkaTrzy);
        budynekNaZloto.onClick.AddListener(przyciskZasoby);
        budynekNaZaopatrzenie.onClick.AddListener(przyciskZaopatrzenie);
        kupno.onClick.AddListener(przyciskBudowanie);
        budynekPrzychodu.onClick.AddListener(przyciskDochod);
        //Listenery Panelu Wymiany//
        zlotoPrzed.onClick.AddListener(przyciskZłotoPrzed);
        ZelazoPrzed.onClick.AddListener(przyciskZelazoPrzed);
        DrewnoPrzed.onClick.AddListener(przyciskDrewnoPrzed);
        KrysztalyPrzed.onClick.AddListener(przyciskKryształyPrzed);
        JasnostalPrzed.onClick.AddListener(przyciskJasnostalPrzed);

        zlotoPo.onClick.AddListener(przyciskZłotoPo);
        ZelazoPo.onClick.AddListener(przyciskZelazoPo);
        DrewnoPo.onClick.AddListener(przyciskDrewnoPo);
        KrysztalyPo.onClick.AddListener(przyciskKryształyPo);
        JasnostalPo.onClick.AddListener(przyciskJasnostalPo);

        plusDuzy.onClick.AddListener(przyciskNaPlus);
        minusDuzy.onClick.AddListener(przyciskNaMinus);
        potwierdzenieWymiany.onClick.AddListener(przyciskNaZatwierdzenieWymiany);

        //Listenery Panelu Jednostek
        przyciskInfo[0].onClick.AddListener(przyciskNaInfo0);
        przyciskInfo[1].onClick.AddListener(przyciskNaInfo1);
        przyciskInfo[2].onClick.AddListener(przyciskNaInfo2);
        wyjscie.onClick.AddListener(przyciskNaInfo0);
        przyciskPlus[0].onClick.AddListener(PrzyciskNaPlusJednostki0);
        przyciskPlus[1].onClick.AddListener(PrzyciskNaPlusJednostki1);
        przyciskPlus[2].onClick.AddListener(PrzyciskNaPlusJednostki2);
        przyciskMinus[0].onClick.AddListener(PrzyciskNaMinusJednostki0);
        przyciskMinus[1].onClick.AddListener(PrzyciskNaMinusJednostki1);
        przyciskMinus[2].onClick.AddListener(PrzyciskNaMinusJednostki2);
        // Each lambda passes a fixed slot index, so one purchase method serves all three confirm
        // buttons.
        przyciskZatwierdz[0].onClick.AddListener(() =>
        {
            przyciskKup(0);
        });
        przyciskZatwierdz[1].onClick.AddListener(() =>
        {
            przyciskKup(1);
        });
        przyciskZatwierdz[2].onClick.AddListener(() =>
        {
            przyciskKup(2);
        });

        //Listenery Panelu Ulepszeń
        wyjscieUlepszenia.onClick.AddListener(przyciskUlepszenia);
        przyciskWUlepszenia.onClick.AddListener(przyciskUlepszenia);
        // Research buttons 0, 1 and 2 start the track with the same index.
        atakButton.onClick.AddListener(() =>
        {
            przyciskZacznijBadanie(0);
        });
        obronaButton.onClick.AddListener(() =>
        {
            przyciskZacznijBadanie(1);
        });
        toTrzecieButton.onClick.AddListener(() =>
        {
            przyciskZacznijBadanie(2);
        });
        //Listenery Panelu Wolnego Rynku
        wyjscieRynek.onClick.AddListener(getOutOfRynek);
        wolnyRynek.onClick.AddListener(getOutOfRynek);
        //
        for (int i = 0; i < 3; i++)
        {
            liczbaJednostek[i].text = "" + liczbaJednostki[i];
            kosztJednostek[i].text = "" + cenaZaJednostki[i];
        }

        // The turn manager is looked up in the scene here, replacing any inspector assignment.
        // Every later method reads players and the current turn through it.
        manadzerTury = FindObjectOfType<TurnAndGame>();
        tekst = "To jest Twoja Stolica. Kliknij aby móc wykonać akcje.";
        tekst2 = "Żeby móc zrekrutować jednostkę musisz zbudować jej budynek";
    }

    // Update is called once per frame
    void Update()
    {
        // Looks up the music manager whenever the reference is missing, so a manager created later
        // is picked up on the next frame.
        if(!muzuka)
        {
            muzuka = FindObjectOfType<MusicManadzer>();
        }
        //Aktualizacja w razie rozpoczęcia nowej rozgrywki
        if (manadzerTury.wszystkieStolice[numerGracza] == false)
        {
            manadzerTury.wszystkieStolice[numerGracza] = gameObject.GetComponent<Stolica>();
        }
        // If wizja is already inactive when snap is set, it is shown and the flag clears in the
        // same frame.
        if (snap)
        {
            if (wizja.gameObject.activeSelf)
            {
                wizja.gameObject.SetActive(false);
            }
            else
            {
                wizja.gameObject.SetActive(true);
                snap = false;
            }
        }
        // The buy button follows jedenNaTure only during the owner's turn; on other turns it keeps
        // its last state.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (jedenNaTure)
            {
                kupno.gameObject.SetActive(false);
            }
            else
            {
                kupno.gameObject.SetActive(true);
            }
        }

        //Ustalanie koloru ramki
        ramka.GetComponent<SpriteRenderer>().color = manadzerTury.gracze[manadzerTury.aktualnyGracz].kolorGracza;
        //Sprawdzanie czy aktualny gracz ma przypisaną Stolicę
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            // Gives the current player a capital reference the first time their own capital runs
            // Update during their turn.
            if (!manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza)
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza = gameObject.GetComponent<Stolica>();
            }
        }

        //Sprawdzanie Frakcji do okoloru budynków
        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
        {
            numerek = 0;
        }
        else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Mroczni")
        {
            numerek = 1;
        }
        else
        {
            numerek = 2;
        }
        //Sprawdzanie czy budynki już zostały zbudowane
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (doZbudowania[0].ileRazy == doZbudowania[0].licznikRazy)
            {
                budynekWymian.image.color = new Color(0, 210, 0);
            }
            else
            {
                budynekWymian.image.color = new Color(255, 0, 0);
            }
            if (doZbudowania[1].ileRazy == doZbudowania[1].licznikRazy)
            {
                budynekUlepszen.image.color = new Color(0, 210, 0);
            }
            else
            {
                budynekUlepszen.image.color = new Color(255, 0, 0);
            }
            if (doZbudowania[2].ileRazy == doZbudowania[2].licznikRazy)
            {
                budynekJednostkaJeden.image.color = new Color(0, 210, 0);
            }
            else
            {
                budynekJednostkaJeden.image.color = new Color(255, 0, 0);
            }
            if (doZbudowania[3].ileRazy == doZbudowania[3].licznikRazy)
            {
                budynekJednostkaDwa.image.color = new Color(0, 210, 0);
            }
            else
            {
                budynekJednostkaDwa.image.color = new Color(255, 0, 0);
            }
            if (doZbudowania[4].ileRazy == doZbudowania[4].licznikRazy)
            {
                budynekJednostkaTrzy.image.color = new Color(0, 210, 0);
            }
            else
            {
                budynekJednostkaTrzy.image.color = new Color(255, 0, 0);
            }
            if (doZbudowania[5].ileRazy == doZbudowania[5].licznikRazy)
            {
                budynekNaZloto.image.color = new Color(0, 210, 0);
            }
            else
            {
                budynekNaZloto.image.color = new Color(255, 0, 0);
            }
            if (doZbudowania[6].ileRazy == doZbudowania[6].licznikRazy)
            {
                budynekNaZaopatrzenie.image.color = new Color(0, 210, 0);
            }
            else if (doZbudowania[6].licznikRazy == 1)
            {
                budynekNaZaopatrzenie.image.color = kolorJeden;
            }
            else if (doZbudowania[6].licznikRazy == 2)
            {
                budynekNaZaopatrzenie.image.color = kolorDwa;
            }
            else
            {
                budynekNaZaopatrzenie.image.color = new Color(255, 0, 0);
            }
            if (doZbudowania[7].ileRazy == doZbudowania[7].licznikRazy)
            {
                budynekPrzychodu.image.color = new Color(0, 210, 0);
            }
            else if (doZbudowania[7].licznikRazy == 1)
            {
                budynekPrzychodu.image.color = kolorJeden;
            }
            else if (doZbudowania[7].licznikRazy == 2)
            {
                budynekPrzychodu.image.color = kolorDwa;
            }
            else
            {
                budynekPrzychodu.image.color = new Color(255, 0, 0);
            }
        }

        //Actuall Game Mechanics
        //Złoto
        if (zasóbPrzed != "Złoto")
        {
            zlotoPrzed.image.color = new Color(0, 13, 255);
        }
        else
        {
            zlotoPrzed.image.color = new Color(255, 120, 0);
        }

        if (zasóbPo != "Złoto")
        {
            zlotoPo.image.color = new Color(0, 13, 255);
        }
        else
        {
            zlotoPo.image.color = new Color(255, 120, 0);
        }
        //Żelazo
        if (zasóbPrzed != "Żelazo")
        {
            ZelazoPrzed.image.color = new Color(0, 13, 255);
        }
        else
        {
            ZelazoPrzed.image.color = new Color(255, 120, 0);
        }
        if (zasóbPo != "Żelazo")
        {
            ZelazoPo.image.color = new Color(0, 13, 255);
        }
        else
        {
            ZelazoPo.image.color = new Color(255, 120, 0);
        }
        //Drewno
        if (zasóbPrzed != "Drewno")
        {
            DrewnoPrzed.image.color = new Color(0, 13, 255);
        }
        else
        {
            DrewnoPrzed.image.color = new Color(255, 120, 0);
        }
        if (zasóbPo != "Drewno")
        {
            DrewnoPo.image.color = new Color(0, 13, 255);
        }
        else
        {
            DrewnoPo.image.color = new Color(255, 120, 0);
        }
        //Kryształy
        if (zasóbPrzed != "Kryształy")
        {
            KrysztalyPrzed.image.color = new Color(0, 13, 255);
        }
        else
        {
            KrysztalyPrzed.image.color = new Color(255, 120, 0);
        }
        if (zasóbPo != "Kryształy")
        {
            KrysztalyPo.image.color = new Color(0, 13, 255);
        }
        else
        {
            KrysztalyPo.image.color = new Color(255, 120, 0);
        }
        //Jasnostal
        if (zasóbPrzed != "Jasnostal")
        {
            JasnostalPrzed.image.color = new Color(0, 13, 255);
        }
        else
        {
            JasnostalPrzed.image.color = new Color(255, 120, 0);
        }
        if (zasóbPo != "Jasnostal")
        {
            JasnostalPo.image.color = new Color(0, 13, 255);
        }
        else
        {
            JasnostalPo.image.color = new Color(255, 120, 0);
        }
        //Wagi wymiany
        cosPrzed.text = liczbaPrzed + "";
        zaCosPo.text = liczbaPo + "";

        //Statuetka Stolicy Gracza
        if (manadzerTury.gracze[numerGracza].frakcja == "Ludzie")
        {
            stolicaLudzie.gameObject.SetActive(true);
            stolicaMroczni.gameObject.SetActive(false);
            stolicaLas.gameObject.SetActive(false);
        }
        else if (manadzerTury.gracze[numerGracza].frakcja == "Mroczni")
        {
            stolicaLudzie.gameObject.SetActive(false);
            stolicaMroczni.gameObject.SetActive(true);
            stolicaLas.gameObject.SetActive(false);
        }
        else
        {
            stolicaLudzie.gameObject.SetActive(false);
            stolicaMroczni.gameObject.SetActive(false);
            stolicaLas.gameObject.SetActive(true);
        }


        //Przenoszenie jednostek na panel stolicy
        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
        {
            for (int i = 0; i < 3; i++)
            {
                nazwaJednostki[i].text = mojeTypy.typyJednostek[i].nazwa[0];
            }
        }
        else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Mroczni")
        {
            for (int i = 0; i < 3; i++)
            {
                nazwaJednostki[i].text = mojeTypy.typyJednostek[i].nazwa[1];
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                nazwaJednostki[i].text = mojeTypy.typyJednostek[i].nazwa[2];
            }
        }
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            //Sprawdzanie liczby 'Free Recruite' jeżeli umożliwiane jest kupowanie jednostek za 0 złota
            if (freeJeden <= 0)
            {
                kuponJeden.gameObject.SetActive(false);
            }
            else
            {
                kuponJeden.gameObject.SetActive(true);
                kuponJeden.text = freeJeden + "";
            }
            if (freeDwa <= 0)
            {
                kuponDwa.gameObject.SetActive(false);
            }
            else
            {
                kuponDwa.gameObject.SetActive(true);
                kuponDwa.text = freeDwa + "";
            }
            if (freeTsy <= 0)
            {
                kupotTrzy.gameObject.SetActive(false);
            }
            else
            {
                kupotTrzy.gameObject.SetActive(true);
                kupotTrzy.text = freeTsy + "";
            }
            //
            //Badania przedstawienie rozmiaru badań
            atakButton.GetComponentInChildren<Text>().text = "Lvl " + statsy.ulepszenie[0];
            obronaButton.GetComponentInChildren<Text>().text = "Lvl " + statsy.ulepszenie[1];
            toTrzecieButton.GetComponentInChildren<Text>().text = "Lvl " + statsy.ulepszenie[2];
            //

            atakNapis.text = (3 * (statsy.ulepszenie[0] + 1)) + "/" + (3 * (statsy.ulepszenie[0] + 1)) + "/" + (3 * (statsy.ulepszenie[0] + 1)) + "/" + (3 * (statsy.ulepszenie[0] + 1)) + "/" + (1000 * (statsy.ulepszenie[0] + 1)) + " 3 tury";
            obronaNapis.text = (3 * (statsy.ulepszenie[1] + 1)) + "/" + (3 * (statsy.ulepszenie[1] + 1)) + "/" + (3 * (statsy.ulepszenie[1] + 1)) + "/" + (3 * (statsy.ulepszenie[1] + 1)) + "/" + (1000 * (statsy.ulepszenie[1] + 1)) + " 3 tury";
            toTrzecieNapis.text = (3 * (statsy.ulepszenie[2] + 1)) + "/" + (3 * (statsy.ulepszenie[2] + 1)) + "/" + (3 * (statsy.ulepszenie[2] + 1)) + "/" + (3 * (statsy.ulepszenie[2] + 1)) + "/" + (1000 * (statsy.ulepszenie[2] + 1)) + " 3 tury";
            //Przeniesienie informacji do suwaka
            if (statsy.ulepszenie[0] == 3)
            {
                atakButton.GetComponent<Image>().color = Color.green;
            }
            if (statsy.ulepszenie[1] == 3)
            {
                obronaButton.GetComponent<Image>().color = Color.green;
            }
            if (statsy.ulepszenie[2] == 3)
            {
                toTrzecieButton.GetComponent<Image>().color = Color.green;
            }
            // Copies each track's day count into its slider. A running study still on day 0 shows
            // 0.5, so it looks started. When a slider reaches maxValue, the study completes once
            // and the track resets, so the completion cannot repeat next frame. The loop bound is
            // badanie.Length, so czasBadan and dzienBadania need at least that many entries.
            for (int i = 0; i < badanie.Length; i++)
            {
                czasBadan[i].value = dzienBadania[i];
                if (dzienBadania[i] == 0 && badanie[i] == true)
                {
                    czasBadan[i].value = 0.5f;
                }
                if (czasBadan[i].value == czasBadan[i].maxValue)
                {
                    // The if chain passes the same index i on, and ukonczenieBadania handles only
                    // 0, 1 and 2.
                    if (i == 0)
                    {
                        ukonczenieBadania(0);
                    }
                    else if (i == 1)
                    {
                        ukonczenieBadania(1);
                    }
                    else if (i == 2)
                    {
                        ukonczenieBadania(2);
                    }
                    czasBadan[i].value = 0;
                    dzienBadania[i] = 0;
                    badanie[i] = false;
                }
            }
        }

        // The market appears only when the current player's sprawdzanieFrakcji() returns 0.
        // wolnyRynek[0] and wolnyRynek[1] in that player's ludzieDrzewo unlock the civil and
        // military branches.
        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji() == 0)
        {
            wolnyRynek.gameObject.SetActive(true);
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].wolnyRynek[0] > 0 || manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].wolnyRynek[1] > 0)
            {
                licznikR.text = "Pozostało: " + licznikRynku + " Tur";
                wartoscRynku.text = "Potencjał rynku: " + wartoscR;
                wolnyRynek.image.color = new Color(0, 255, 0);
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].wolnyRynek[0] == 0)
                {
                    // A locked branch shows 0% for every outcome. An unlocked branch shows 25%
                    // plus the stored adjustment, so an adjustment of 6 reads 31%.
                    for (int i = 0; i < szanseRynkuCywilne.Length; i++)
                    {
                        szanseRynkuCywilne[i].text = "0%";
                    }
                }
                else
                {
                    for (int i = 0; i < szanseRynkuCywilne.Length; i++)
                    {
                        szanseRynkuCywilne[i].text = (25 + manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].szanseCywilne[i]) + "%";
                    }
                }

                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].wolnyRynek[1] == 0)
                {
                    // The military texts are indexed using the civil array's length, so both text
                    // arrays must be the same length.
                    for (int i = 0; i < szanseRynkuCywilne.Length; i++)
                    {
                        szanseRynkuWojskowe[i].text = "0%";
                    }
                }
                else
                {
                    for (int i = 0; i < szanseRynkuCywilne.Length; i++)
                    {
                        szanseRynkuWojskowe[i].text = (25 + manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].szanseWojskowe[i]) + "%";
                    }
                }
                // Preview of rewards: base value times 1 + (wartoscR / 50) percent, where wartoscR
                // / 50 is integer division. Example: wartoscR 130 gives 2, so a base of 40 shows
                // (int)(40 * 1.02) = 40. wartoscR 500 gives 10 and shows 44.
                for (int i = 0; i < wartosciCywilne.Length; i++)
                {
                    wartosciCywilne[i].text = (int)(bazoweCywilne[i] * (1 + ((wartoscR / 50) * 0.01))) + "";
                    wartosciWojskowe[i].text = (int)(bazoweWojskowe[i] * (1 + ((wartoscR / 50) * 0.01))) + "";
                }
                // The roll runs only when the counter is 0 and it is this capital owner's turn.
                // The counter is reset at the end of this block, so the roll fires once instead of
                // every frame.
                if (licznikRynku == 0 && numerGracza == manadzerTury.aktualnyGracz)
                {
                    // The civil and military branches share one draw between 0 and 100.
                    float rng = Random.Range(0f, 100f);
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].wolnyRynek[0] > 0)
                    {
                        // Each threshold adds 25 plus its adjustment to the one before. With all
                        // adjustments 0 they are 25, 50 and 75, so a draw of 60 picks the second
                        // outcome and a draw of 90 picks the fourth.
                        maleSzanse1[0] = 25 + manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].szanseCywilne[0];
                        maleSzanse1[1] = 25 + maleSzanse1[0] + manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].szanseCywilne[1];
                        maleSzanse1[2] = 25 + maleSzanse1[1] + manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].szanseCywilne[2];
                        if (rng <= maleSzanse1[0])
                        {
                            // Morale outcome: the current player's morale rises by the scaled
                            // value of base 0, and the popup text repeats that number.
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale += (int)(bazoweCywilne[0] * (1 + ((wartoscR / 50) * 0.01)));
                            popUP = "Zwiekszono Morale o " + (int)(bazoweCywilne[0] * (1 + ((wartoscR / 50) * 0.01)));
                        }
                        else if (rng <= maleSzanse1[1])
                        {
                            // Movement outcome: every army of the current player gets the scaled
                            // bonus added to its movement points.
                            for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length; i++)
                            {
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].movementPoints += (int)(bazoweCywilne[1] * (1 + ((wartoscR / 50) * 0.01)));
                            }
                            popUP = "Zwiększono punkty ruchu o " + (int)(bazoweCywilne[1] * (1 + ((wartoscR / 50) * 0.01)));
                        }
                        else if (rng <= maleSzanse1[2])
                        {
                            // The growth and experience outcomes treat the scaled value as a
                            // percent and add it as a fraction, so 5 adds 0.05.
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].przyrost += (int)(bazoweCywilne[2] * (1 + ((wartoscR / 50) * 0.01))) * 0.01f;
                            popUP = "Zwiększono przyrost ludności o " + (int)(bazoweCywilne[2] * (1 + ((wartoscR / 50) * 0.01))) + " procent";
                        }
                        else if (rng <= 100)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.mnoznikDoswiadczenia += (float)(bazoweCywilne[3] * (1 + ((wartoscR / 50) * 0.01))) * 0.01f;
                            popUP = "Zwiększono zdobywane doświadczenie o " + (int)(bazoweCywilne[3] * (1 + ((wartoscR / 50) * 0.01))) + " procent";
                        }
                        // Popup 0 is shown, given its text, a lifetime of 5 and full alpha, and
                        // then uruchom is called with the same text.
                        popy[0].gameObject.SetActive(true);
                        popy[0].tekst.text = popUP;
                        popy[0].czasZycia = 5;
                        popy[0].obraz.color = new Color(popy[0].obraz.color.r, popy[0].obraz.color.g, popy[0].obraz.color.b, 1);
                        popy[0].uruchom(5, popUP);
                    }
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].wolnyRynek[1] > 0)
                    {
                        // The military thresholds reuse the maleSzanse1 array, overwriting the
                        // civil values already used above.
                        maleSzanse1[0] = 25 + manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].szanseWojskowe[0];
                        maleSzanse1[1] = 25 + maleSzanse1[0] + manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].szanseWojskowe[1];
                        maleSzanse1[2] = 25 + maleSzanse1[1] + manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].szanseWojskowe[2];
                        if (rng <= maleSzanse1[0])
                        {
                            // Lowers the player's kosztyUlepszenia by the scaled value of military
                            // base 0.
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia -= (int)(bazoweWojskowe[0] * (1 + ((wartoscR / 50) * 0.01)));
                            popUP1 = "Zmniejszono koszt ulepszeń w Ratuszach o " + (int)(bazoweWojskowe[0] * (1 + ((wartoscR / 50) * 0.01)));
                        }
                        else if (rng <= maleSzanse1[1])
                        {
                            // Cuts the cost of every unit type in all three faction columns by the
                            // same scaled amount and records the cut in odjeteKoszty and
                            // odjetoKoszty.
                            for (int i = 0; i < mojeTypy.typyJednostek.Length; i++)
                            {
                                mojeTypy.typyJednostek[i].koszt[0] -= (int)(bazoweWojskowe[1] * (1 + ((wartoscR / 50) * 0.01)));
                                mojeTypy.typyJednostek[i].koszt[1] -= (int)(bazoweWojskowe[1] * (1 + ((wartoscR / 50) * 0.01)));
                                mojeTypy.typyJednostek[i].koszt[2] -= (int)(bazoweWojskowe[1] * (1 + ((wartoscR / 50) * 0.01)));
                                odjeteKoszty = (int)(bazoweWojskowe[1] * (1 + ((wartoscR / 50) * 0.01)));
                                odjetoKoszty = true;
                            }
                            popUP1 = "Zmniejszono koszty jednostek w tej turze o " + odjeteKoszty;
                        }
                        else if (rng <= maleSzanse1[2])
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].maxLeczenie += (int)(bazoweWojskowe[2] * (1 + ((wartoscR / 50) * 0.01)));
                            popUP1 = "Zwiększono maksymalne leczenie Adeptów o " + (int)(bazoweWojskowe[2] * (1 + ((wartoscR / 50) * 0.01)));
                        }
                        else if (rng <= 100)
                        {
                            // The last military outcome raises column 0 of obrazeniaMaks on unit
                            // type 2.
                            mojeTypy.typyJednostek[2].obrazeniaMaks[0] += (int)(bazoweWojskowe[3] * (1 + ((wartoscR / 50) * 0.01)));
                            popUP1 = "Zwiększono maksymalne obrażenia kuszników o " + (int)(bazoweWojskowe[3] * (1 + ((wartoscR / 50) * 0.01)));
                        }
                        // Popup 1 carries the military result and is set up the same way as popup
                        // 0, so both popups can appear after one roll.
                        popy[1].gameObject.SetActive(true);
                        popy[1].tekst.text = popUP1;
                        popy[1].czasZycia = 5;
                        popy[1].obraz.color = new Color(popy[1].obraz.color.r, popy[1].obraz.color.g, popy[1].obraz.color.b, 1);
                        popy[1].uruchom(5, popUP1);
                    }
                    // Delay before the next roll: 7 minus population / 5 (integer division), never
                    // below 2. Example: population 12 gives 7 - 2 = 5 turns; population 30 gives 7
                    // - 6 = 1, which is raised to 2.
                    if (7 - (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc / 5) > 2)
                    {
                        licznikRynku = 7 - (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc / 5);
                    }
                    else
                    {
                        licznikRynku = 2;
                    }
                    // Each roll uses up the market potential.
                    wartoscR = 0;
                }
            }
            else
            {
                // With no branch unlocked, the market button stays visible but is darkened, and
                // getOutOfRynek will not open the panel.
                wolnyRynek.image.color = new Color(0, 0, 0);
            }
        }
        else
        {
            wolnyRynek.gameObject.SetActive(false);
        }
    }
    //Metody przypisane do akcji/////////////////////////////////
    //Akcja wskazania na Stolice
    private void OnMouseEnter()
    {

        // Hover hints appear only in tutorial mode. The hint index rises with clicks, so the first
        // hover shows tekst and, after one click, tekst2; higher values show nothing.
        if (manadzerTury.samouczek)
        {
            if (manadzerTury.wzkazówki.stolica == 0)
            {
                manadzerTury.wzkazówki.goOn(tekst);
            }
            else if (manadzerTury.wzkazówki.stolica == 1)
            {
                manadzerTury.wzkazówki.goOn(tekst2);
            }
        }
    }
    private void OnMouseExit()
    {
         // Unity calls this when the pointer leaves the collider. The hint is hidden even outside
         // tutorial mode.
         manadzerTury.wzkazówki.shutUP();
    }
    //Akcja kliknięcia na Stolicę
    private void OnMouseDown()
    {
        // Opens the capital panel only on the owner's turn, only if it is closed, and only if
        // movMan reports no other open interface. It then marks the interface open through the
        // turn manager's movMan and switches the playlist.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            muzuka.dzwiek(5);
            if (PanelStolicy.gameObject.activeSelf == false && movMan.interfejsOn == false && numerGracza == manadzerTury.aktualnyGracz)
            {
                PanelStolicy.SetActive(true);
                manadzerTury.movMan.interfejsOn = true;
                muzuka.zmianaPlaylisty(4); //Grałem na PanelStolicyZEkonomią
            }
        }
        // The hint counter rises on every click, including clicks made on other players' turns.
        manadzerTury.wzkazówki.stolica++;
    }
    //Akcja wejścia w poszczególny budynek w Stolicy. Ustawia były wybrany budynek pokazuje informacje o Budynku
    public void informacjeOBudynku(BudynkiZeStolicy oCoCho)
    {
        // Fills the description panel for one building. Names, texts and the gold, wood and iron
        // costs are per-faction arrays indexed by numerek; the crystal and jasnostal costs are
        // single values. Callers open the panel; this method only fills it, and does nothing
        // outside the owner's turn.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            muzuka.dzwiek(3);
            //Sprawdzanie Frakcji
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
            {
                numerek = 0;
            }
            else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Mroczni")
            {
                numerek = 1;
            }
            else
            {
                numerek = 2;
            }
            //
            nazwa.text = oCoCho.nazwa[numerek];
            kosztZloto.text = "" + oCoCho.kosztZloto[numerek];
            kosztDrewno.text = "" + oCoCho.kosztDrewno[numerek];
            kosztZelazo.text = "" + oCoCho.kosztZelazo[numerek];
            kosztKrysztaly.text = "" + oCoCho.kosztKrysztaly;
            kosztJasnostal.text = "" + oCoCho.kosztJasnostal;
            opis.text = oCoCho.opis[numerek];
        }
    }

    // Sprawdzanie KosztuJednostek
    public void sprawdzanieDoJednostek(int y)
    {
        // Refreshes one slot's count and price texts from liczbaJednostki and cenaZaJednostki.
        // Call it after changing either value.
        liczbaJednostek[y].text = "" + liczbaJednostki[y];
        kosztJednostek[y].text = "" + cenaZaJednostki[y];
    }

    //Akcje panelu Jednostek
    ////////////////////////
    ///PRZYCISKI DO JEDNOSTEK
    ///0- Losowy Najemnicy
    ///1- Cieciori
    ///2- Kusznicy
    ///
    ///Przycisk na plus.
    public void PrzyciskNaPlusJednostki0()
    {
        // Only one slot can hold a pending pick, so the other two are cleared first.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            liczbaJednostki[1] = 0;
            cenaZaJednostki[1] = 0;
            sprawdzanieDoJednostek(1);
            liczbaJednostki[2] = 0;
            sprawdzanieDoJednostek(2);
            cenaZaJednostki[2] = 0;

            // Holding Left Shift fills the slot to its maximum at once, if the slot's building
            // exists (statsy.jednostka).
            if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[0])
            {

                // Coupons used by the previous pick are returned first. A price below count times
                // cost means coupons covered the gap, and the three steps compute free +
                // (count*cost - price) / cost. Example: 1 coupon left, 3 picked, price 100, cost
                // 100: 1*100 - (100 - 300) = 300, and 300 / 100 gives 3 coupons.
                if (cenaZaJednostki[0] < liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek])
                {
                    freeJeden *= mojeTypy.typyJednostek[0].koszt[numerek];
                    freeJeden -= cenaZaJednostki[0] - (liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek]);
                    freeJeden /= mojeTypy.typyJednostek[0].koszt[numerek];
                }
                liczbaJednostki[0] = 0;
                cenaZaJednostki[0] = 0;

                // Supply limit: free supply divided by the unit's supply, using integer division.
                // Example: max 50, used 20 and unit supply 3 give 10 units.
                int przerobka = manadzerTury.gracze[manadzerTury.aktualnyGracz].maksymalneZaopatrzenie - manadzerTury.gracze[manadzerTury.aktualnyGracz].zaopatrzenie;
                przerobka /= mojeTypy.typyJednostek[0].zaopatrzenie[numerek];

                // If the supply limit costs more than the player's gold, the count becomes gold /
                // cost instead. Example: 10 units at 100 cost 1000; with 800 gold, the count
                // becomes 8 and the price 800.
                if ((przerobka) * mojeTypy.typyJednostek[0].koszt[numerek] <= manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto)
                {
                    liczbaJednostki[0] = przerobka;

                    cenaZaJednostki[0] = liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek];
                }
                else
                {
                    przerobka = manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto / mojeTypy.typyJednostek[0].koszt[numerek];
                    liczbaJednostki[0] = przerobka;

                    cenaZaJednostki[0] = liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek];
                }
                // Coupons then cover as many units as they can. With 8 units and 2 coupons, the
                // price drops by 2 * 100 to 600 and the coupons reach 0. If the coupons cover
                // every unit, the price is 0 and only the coupons used are removed.
                if (liczbaJednostki[0] > freeJeden)
                {
                    cenaZaJednostki[0] -= freeJeden * mojeTypy.typyJednostek[0].koszt[numerek];
                    freeJeden = 0;
                }
                else if (liczbaJednostki[0] <= freeJeden)
                {
                    cenaZaJednostki[0] = 0;
                    freeJeden -= liczbaJednostki[0];
                }
                sprawdzanieDoJednostek(0);
            }
            else
            {
                //Sprawdzanie Zaopatrzenia i Złota
                if (cenaZaJednostki[0] + mojeTypy.typyJednostek[0].koszt[numerek] <= manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto && ((liczbaJednostki[0] + 1) * mojeTypy.typyJednostek[0].zaopatrzenie[numerek]) + manadzerTury.gracze[manadzerTury.aktualnyGracz].zaopatrzenie <= manadzerTury.gracze[manadzerTury.aktualnyGracz].maksymalneZaopatrzenie && statsy.jednostka[0])
                {
                    //Czy Jednostki maksymalnie tyle co ich ludzi w Ratuszu jeżeli sprawdzana Frakcja to Ludzie
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc > liczbaJednostki[0] + 1 || manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji() != 0)
                    {
                        if (numerek != 0 || liczbaJednostki[0] < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc)
                        {
                            // A coupon is spent before gold, so the price rises only when no
                            // coupon is left.
                            if (freeJeden > 0)
                            {
                                freeJeden--;
                            }
                            else
                            {
                                cenaZaJednostki[0] += mojeTypy.typyJednostek[0].koszt[numerek];
                            }
                            liczbaJednostki[0]++;
                            sprawdzanieDoJednostek(0);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same logic as slot 0, applied to slot 1 with freeDwa and unit type 1.
    /// </summary>
    public void PrzyciskNaPlusJednostki1()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            liczbaJednostki[0] = 0;
            cenaZaJednostki[0] = 0;
            sprawdzanieDoJednostek(0);
            liczbaJednostki[2] = 0;
            cenaZaJednostki[2] = 0;
            sprawdzanieDoJednostek(2);

            if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[1])
            {
                if (cenaZaJednostki[1] < liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek])
                {
                    freeDwa *= mojeTypy.typyJednostek[1].koszt[numerek];
                    freeDwa -= cenaZaJednostki[1] - (liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek]);
                    freeDwa /= mojeTypy.typyJednostek[1].koszt[numerek];
                }
                liczbaJednostki[1] = 0;
                cenaZaJednostki[1] = 0;

                int przerobka = manadzerTury.gracze[manadzerTury.aktualnyGracz].maksymalneZaopatrzenie - manadzerTury.gracze[manadzerTury.aktualnyGracz].zaopatrzenie;
                przerobka /= mojeTypy.typyJednostek[1].zaopatrzenie[numerek];

                if ((przerobka) * mojeTypy.typyJednostek[1].koszt[numerek] <= manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto)
                {
                    liczbaJednostki[1] = przerobka;

                    cenaZaJednostki[1] = liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek];
                }
                else
                {
                    przerobka = manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto / mojeTypy.typyJednostek[1].koszt[numerek];
                    liczbaJednostki[1] = przerobka;

                    cenaZaJednostki[1] = liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek];
                }
                if (liczbaJednostki[1] > freeDwa)
                {
                    cenaZaJednostki[1] -= freeDwa * mojeTypy.typyJednostek[1].koszt[numerek];
                    freeDwa = 0;
                }
                else if (liczbaJednostki[1] <= freeDwa)
                {
                    cenaZaJednostki[1] = 0;
                    freeDwa -= liczbaJednostki[1];
                }
                sprawdzanieDoJednostek(1);
            }
            else
            {
                if (cenaZaJednostki[1] + mojeTypy.typyJednostek[1].koszt[numerek] <= manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto && ((liczbaJednostki[1] + 1) * mojeTypy.typyJednostek[1].zaopatrzenie[numerek]) + manadzerTury.gracze[manadzerTury.aktualnyGracz].zaopatrzenie <= manadzerTury.gracze[manadzerTury.aktualnyGracz].maksymalneZaopatrzenie && statsy.jednostka[1])
                {
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc > liczbaJednostki[1] + 1 || manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji() != 0)
                    {
                        if (numerek != 0 || liczbaJednostki[1] < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc)
                        {
                            if (freeDwa > 0)
                            {
                                freeDwa--;
                            }
                            else
                            {
                                cenaZaJednostki[1] += mojeTypy.typyJednostek[1].koszt[numerek];
                            }
                            liczbaJednostki[1]++;
                            sprawdzanieDoJednostek(1);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same logic as slot 0, applied to slot 2 with freeTsy and unit type 2.
    /// </summary>
    public void PrzyciskNaPlusJednostki2()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            liczbaJednostki[1] = 0;
            cenaZaJednostki[1] = 0;
            sprawdzanieDoJednostek(1);
            liczbaJednostki[0] = 0;
            cenaZaJednostki[0] = 0;
            sprawdzanieDoJednostek(0);
            if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[2])
            {
                if (cenaZaJednostki[2] < liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek])
                {
                    freeTsy *= mojeTypy.typyJednostek[2].koszt[numerek];
                    freeTsy -= cenaZaJednostki[2] - (liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek]);
                    freeTsy /= mojeTypy.typyJednostek[2].koszt[numerek];

                }
                liczbaJednostki[2] = 0;
                cenaZaJednostki[2] = 0;

                int przerobka = manadzerTury.gracze[manadzerTury.aktualnyGracz].maksymalneZaopatrzenie - manadzerTury.gracze[manadzerTury.aktualnyGracz].zaopatrzenie;
                przerobka /= mojeTypy.typyJednostek[2].zaopatrzenie[numerek];

                if ((przerobka) * mojeTypy.typyJednostek[2].koszt[numerek] <= manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto)
                {
                    liczbaJednostki[2] = przerobka;

                    cenaZaJednostki[2] = liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek];
                }
                else
                {
                    przerobka = manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto / mojeTypy.typyJednostek[2].koszt[numerek];
                    liczbaJednostki[2] = przerobka;

                    cenaZaJednostki[2] = liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek];
                }
                if (liczbaJednostki[2] > freeTsy)
                {
                    cenaZaJednostki[2] -= freeTsy * mojeTypy.typyJednostek[2].koszt[numerek];
                    freeTsy = 0;
                }
                else if (liczbaJednostki[2] <= freeTsy)
                {
                    cenaZaJednostki[2] = 0;
                    freeTsy -= liczbaJednostki[2];
                }
                sprawdzanieDoJednostek(2);
            }
            else
            {
                if (cenaZaJednostki[2] + mojeTypy.typyJednostek[2].koszt[numerek] <= manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto && ((liczbaJednostki[2] + 1) * mojeTypy.typyJednostek[2].zaopatrzenie[numerek]) + manadzerTury.gracze[manadzerTury.aktualnyGracz].zaopatrzenie <= manadzerTury.gracze[manadzerTury.aktualnyGracz].maksymalneZaopatrzenie && statsy.jednostka[2])
                {
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc > liczbaJednostki[2] + 1 || manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji() != 0)
                    {
                        if (numerek != 0 || liczbaJednostki[2] < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc)
                        {
                            if (freeTsy > 0)
                            {
                                freeTsy--;
                            }
                            else
                            {
                                cenaZaJednostki[2] += mojeTypy.typyJednostek[2].koszt[numerek];
                            }
                            liczbaJednostki[2]++;
                            sprawdzanieDoJednostek(2);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Also clears the other two slots first, keeping a single pending pick.
    /// </summary>
    public void PrzyciskNaMinusJednostki0()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            liczbaJednostki[1] = 0;
            cenaZaJednostki[1] = 0;
            sprawdzanieDoJednostek(1);
            liczbaJednostki[2] = 0;
            cenaZaJednostki[2] = 0;
            sprawdzanieDoJednostek(2);

            // Shift empties the slot and returns the coupons it used, with the same arithmetic as
            // the Shift fill in the plus handler.
            if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[0])
            {
                if (cenaZaJednostki[0] < liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek])
                {

                    freeJeden *= mojeTypy.typyJednostek[0].koszt[numerek];
                    freeJeden -= cenaZaJednostki[0] - (liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek]);
                    freeJeden /= mojeTypy.typyJednostek[0].koszt[numerek];
                }
                liczbaJednostki[0] = 0;
                cenaZaJednostki[0] = 0;
                sprawdzanieDoJednostek(0);
            }
            else if (liczbaJednostki[0] - 1 >= 0 && statsy.jednostka[0])
            {
                // Removing one unit: if coupons are in use (price below count times cost), one
                // coupon is given back; otherwise one unit's cost comes off the price. Example: 3
                // picked, price 100, cost 100: 100 < 300, so a coupon returns and the count drops
                // to 2.
                if (cenaZaJednostki[0] < liczbaJednostki[0] * mojeTypy.typyJednostek[0].koszt[numerek])
                {
                    freeJeden++;
                }
                else
                {
                    cenaZaJednostki[0] -= mojeTypy.typyJednostek[0].koszt[numerek];
                }
                liczbaJednostki[0]--;
                sprawdzanieDoJednostek(0);
            }
        }
    }
    /// <summary>
    /// Same as the slot 0 minus handler, applied to slot 1 with freeDwa.
    /// </summary>
    public void PrzyciskNaMinusJednostki1()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {

            liczbaJednostki[0] = 0;
            cenaZaJednostki[0] = 0;
            sprawdzanieDoJednostek(0);
            liczbaJednostki[2] = 0;
            cenaZaJednostki[2] = 0;
            sprawdzanieDoJednostek(2);
            if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[1])
            {
                if (cenaZaJednostki[1] < liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek])
                {
                    freeDwa *= mojeTypy.typyJednostek[1].koszt[numerek];
                    freeDwa -= cenaZaJednostki[1] - (liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek]);
                    freeDwa /= mojeTypy.typyJednostek[1].koszt[numerek];
                }
                liczbaJednostki[1] = 0;
                cenaZaJednostki[1] = 0;
                sprawdzanieDoJednostek(1);
            }
            else if (liczbaJednostki[1] - 1 >= 0 && statsy.jednostka[1])
            {
                if (cenaZaJednostki[1] < liczbaJednostki[1] * mojeTypy.typyJednostek[1].koszt[numerek])
                {
                    freeDwa++;
                }
                else
                {
                    cenaZaJednostki[1] -= mojeTypy.typyJednostek[1].koszt[numerek];
                }
                liczbaJednostki[1]--;
                sprawdzanieDoJednostek(1);
            }
        }
    }
    /// <summary>
    /// Same as the slot 0 minus handler, applied to slot 2 with freeTsy.
    /// </summary>
    public void PrzyciskNaMinusJednostki2()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {

            liczbaJednostki[1] = 0;
            cenaZaJednostki[1] = 0;
            sprawdzanieDoJednostek(1);
            liczbaJednostki[0] = 0;
            cenaZaJednostki[0] = 0;
            sprawdzanieDoJednostek(0);
            if (Input.GetKey(KeyCode.LeftShift) && statsy.jednostka[2])
            {
                if (cenaZaJednostki[2] < liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek])
                {
                    freeTsy *= mojeTypy.typyJednostek[2].koszt[numerek];
                    freeTsy -= cenaZaJednostki[2] - (liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek]);
                    freeTsy /= mojeTypy.typyJednostek[2].koszt[numerek];
                }
                liczbaJednostki[2] = 0;
                cenaZaJednostki[2] = 0;
                sprawdzanieDoJednostek(2);
            }
            else if (liczbaJednostki[2] - 1 >= 0 && statsy.jednostka[2])
            {
                if (cenaZaJednostki[2] < liczbaJednostki[2] * mojeTypy.typyJednostek[2].koszt[numerek])
                {
                    freeTsy++;
                }
                else
                {
                    cenaZaJednostki[2] -= mojeTypy.typyJednostek[2].koszt[numerek];
                }
                liczbaJednostki[2]--;
                sprawdzanieDoJednostek(2);
            }
        }
    }
    /// <summary>
    /// Toggles the unit info panel filled for slot 0. When the panel closes here,
    /// movMan.ujawnienieInterfejsów is also called.
    /// </summary>
    public void przyciskNaInfo0()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (infoOJednostkach.gameObject.activeSelf == false)
            {
                InformacjeOJednostce(0);
                infoOJednostkach.gameObject.SetActive(true);

            }
            else
            {
                infoOJednostkach.gameObject.SetActive(false);
                movMan.ujawnienieInterfejsów();

            }
        }

    }
    /// <summary>
    /// If the info panel is already open for any slot, this press closes it instead of switching to
    /// slot 1.
    /// </summary>
    public void przyciskNaInfo1()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (infoOJednostkach.gameObject.activeSelf == false)
            {
                InformacjeOJednostce(1);
                infoOJednostkach.gameObject.SetActive(true);

            }
            else
            {
                infoOJednostkach.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same toggle for slot 2; a press while the panel is open closes it.
    /// </summary>
    public void przyciskNaInfo2()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (infoOJednostkach.gameObject.activeSelf == false)
            {
                InformacjeOJednostce(2);
                infoOJednostkach.gameObject.SetActive(true);
            }
            else
            {
                infoOJednostkach.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Builds the displayed stats from the type's base values in column numerek plus faction
    /// bonuses worked out only for display. Nothing is written back to the types.
    /// </summary>
    public void InformacjeOJednostce(int y)
    {
        muzuka.dzwiek(3);
        int atakZ = mojeTypy.typyJednostek[y].atak[numerek];
        int obronaZ = mojeTypy.typyJednostek[y].obrona[numerek];
        int predkoscZ = mojeTypy.typyJednostek[y].predkosc[numerek];
        int inicjatywaZ = mojeTypy.typyJednostek[y].inicjatywa[numerek];
        int obrazeniaMinZ = mojeTypy.typyJednostek[y].obrazeniaMin[numerek];
        int obrazeniaMaksZ = mojeTypy.typyJednostek[y].obrazeniaMaks[numerek];
        int krytZ = mojeTypy.typyJednostek[y].kryt[numerek];
        int zycieZ = mojeTypy.typyJednostek[y].zycie[numerek];
        int kosztZ = mojeTypy.typyJednostek[y].koszt[numerek];
        // Ludzie: the morale bonus is the distance of morale from 5, so morale 3 and morale 7 both
        // give 2. Speed, initiative and life gain the bonus, and crit gains ten times it.
        if (numerek == 0)
        {
            int bonusZaMorale;
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale > 5)
            {
                bonusZaMorale = manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale - 5;
            }
            else
            {
                bonusZaMorale = 5 - manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale;
            }
            predkoscZ += bonusZaMorale;
            inicjatywaZ += bonusZaMorale;
            zycieZ += bonusZaMorale;
            krytZ += 10 * bonusZaMorale;
        }
        // Mroczni add the tree's bonus to attack and defence.
        if (numerek == 1)
        {
            atakZ += manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].bonus;
            obronaZ += manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].bonus;
        }
        // Las add the per-type adaptive bonus to attack and defence, and add ekosystem to crit
        // while maxOutTimer is positive.
        if (numerek == 2)
        {
            atakZ += manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].bonusAdaptacyjny[y];
            obronaZ += manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].bonusAdaptacyjny[y];
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].maxOutTimer > 0)
            {
                krytZ += manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem;
            }
        }
        infoNazwa.text = mojeTypy.typyJednostek[y].nazwa[numerek];
        infoAtak.text = "" + atakZ;
        infoObrona.text = "" + obronaZ;
        infoPredkosc.text = "" + predkoscZ;
        infoInicjatywa.text = "" + inicjatywaZ;
        infoObrazenia.text = "" + obrazeniaMinZ + "-" + obrazeniaMaksZ;
        infoKryt.text = "" + krytZ;
        infoZycie.text = "" + zycieZ;
        koszt.text = "" + kosztZ;
        zaopatrzenie.text = "" + mojeTypy.typyJednostek[y].zaopatrzenie[numerek];
        opisJednostki.text = mojeTypy.typyJednostek[y].opis[numerek];
    }

    //Akcje panelu Wymiany
    public void sprawdzanieMnoznikow()
    {
        /*Tabela wymian
         * |Przed     |Po        |Mnoznik przed|Mnoznik po 
           |Złoto     |Złoto     |0
           |Żelazo    |Żelazo    |0
           |Drewno    |Drewno    |0
           |Kryształy |Kryształy |0
           |Jasnostal |Jasnostal |0

           |Złoto     |Żelazo    |200
           |Złoto     |Drewno    |200
           |Złoto     |Kryształy |500
           |Złoto     |Jasnostal |500

           |Drewno    |Złoto     |1        |50
           |Drewno    |Żelazo    |3        |1
           |Drewno    |Kryształy |10       |1
           |Drewno    |Jasnostal |10       |1

           |Żelazo    |Złoto     |1        |50
           |Żelazo    |Drewno    |3        |1
           |Żelazo    |Kryształy |10       |1
           |Żelazo    |Jasnostal |10       |1

           |Kryształy |Złoto     |1        |100
           |Kryształy |Drewno    |2        |1
           |Kryształy |Żelazo    |2        |1
           |Kryształy |Jasnostal |3        |1

           |Jasnostal |Złoto     |1        |100
           |Jasnostal |Drewno    |2        |1
           |Jasnostal |Żelazo    |2        |1
           |Jasnostal |Kryształy |3        |1
        */

        liczbaPrzed = 0;
        // Both amounts restart from 0 whenever either side of the pair changes, so earlier amounts
        // are never carried over to a new ratio.
        liczbaPo = 0;
        //Drewno
        if (zasóbPrzed == "Drewno" && zasóbPo == "Drewno")
        {
            mnoznikPrzed = 0;
            mnoznikPo = 0;
        }
        else if (zasóbPrzed == "Drewno" && zasóbPo == "Żelazo")
        {
            mnoznikPrzed = 3;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Drewno" && (zasóbPo == "Kryształy" || zasóbPo == "Jasnostal"))
        {
            mnoznikPrzed = 10;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Drewno" && zasóbPo == "Złoto")
        {
            mnoznikPrzed = 1;
            mnoznikPo = 50;
        }
        //Żelazo
        else if (zasóbPrzed == "Żelazo" && zasóbPo == "Żelazo")
        {
            mnoznikPrzed = 0;
            mnoznikPo = 0;
        }
        else if (zasóbPrzed == "Żelazo" && zasóbPo == "Drewno")
        {
            mnoznikPrzed = 3;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Żelazo" && (zasóbPo == "Kryształy" || zasóbPo == "Jasnostal"))
        {
            mnoznikPrzed = 10;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Żelazo" && zasóbPo == "Złoto")
        {
            mnoznikPrzed = 1;
            mnoznikPo = 50;
        }
        //Kryształy
        else if (zasóbPrzed == "Kryształy" && (zasóbPo == "Drewno" || zasóbPo == "Żelazo"))
        {
            // Crystals to wood or iron, and jasnostal to wood or iron below, cost 2 per unit
            // received. Trades between crystals and jasnostal cost 3 per unit.
            mnoznikPrzed = 2;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Kryształy" && zasóbPo == "Kryształy")
        {
            mnoznikPrzed = 0;
            mnoznikPo = 0;
        }
        else if (zasóbPrzed == "Kryształy" && zasóbPo == "Jasnostal")
        {
            mnoznikPrzed = 3;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Kryształy" && zasóbPo == "Złoto")
        {
            mnoznikPrzed = 1;
            mnoznikPo = 100;
        }
        //Jasnostal
        else if (zasóbPrzed == "Jasnostal" && (zasóbPo == "Drewno" || zasóbPo == "Żelazo"))
        {
            mnoznikPrzed = 2;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Jasnostal" && zasóbPo == "Jasnostal")
        {
            mnoznikPrzed = 0;
            mnoznikPo = 0;
        }
        else if (zasóbPrzed == "Jasnostal" && zasóbPo == "Kryształy")
        {
            mnoznikPrzed = 3;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Jasnostal" && zasóbPo == "Złoto")
        {
            mnoznikPrzed = 1;
            mnoznikPo = 100;
        }
        //Złoto
        else if (zasóbPrzed == "Złoto" && zasóbPo == "Złoto")
        {
            mnoznikPrzed = 0;
            mnoznikPo = 0;
        }
        else if (zasóbPrzed == "Złoto" && (zasóbPo == "Drewno" || zasóbPo == "Żelazo"))
        {
            // Gold to wood or iron costs 200 gold per unit received; gold to crystals or jasnostal
            // below costs 500.
            mnoznikPrzed = 200;
            mnoznikPo = 1;
        }
        else if (zasóbPrzed == "Złoto" && (zasóbPo == "Kryształy" || zasóbPo == "Jasnostal"))
        {
            mnoznikPrzed = 500;
            mnoznikPo = 1;
        }
    }
    //Akcje panelu Budowy
    public void wejscieWBudowe()
    {
        // Toggles the build panel on the owner's turn. As in OnMouseDown, the hint counter rises
        // on every call.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            muzuka.dzwiek(3);
            if (PanelBudowy.gameObject.activeSelf == false)
            {
                PanelBudowy.SetActive(true);

            }
            else if (PanelBudowy.gameObject.activeSelf == true)
            {
                PanelBudowy.SetActive(false);

            }
        }
        manadzerTury.wzkazówki.stolica++;
    }
    /// <summary>
    /// Opening shows the panel. Closing first returns the coupons spent on pending picks, then
    /// clears all three slots and hides the info panel. Button colors are refreshed on both opening
    /// and closing, according to which unit buildings exist.
    /// </summary>
    public void wejscieWJednostki()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            muzuka.dzwiek(3);
            if (PanelJednostek.gameObject.activeSelf == false)
            {
                PanelJednostek.SetActive(true);

            }
            else if (PanelJednostek.gameObject.activeSelf == true)
            {
                for (int i = 0; i < 3; i++)
                {

                    // Coupons were used when count times cost is above the price. The loop returns
                    // one coupon per removed unit until the remaining count is fully paid.
                    // Example: 3 picked, cost 100, price 100: after two steps the count is 1, and
                    // 100 <= 100 stops the loop, returning 2 coupons.
                    if (liczbaJednostki[i] > 0 && liczbaJednostki[i] * mojeTypy.typyJednostek[i].koszt[numerek] > cenaZaJednostki[i])
                    {
                        Debug.Log("Jestem");
                        int iloscRazy = liczbaJednostki[i];
                        for (int h = 0; h < iloscRazy; h++)
                        {
                            if (i == 0)
                            {
                                freeJeden++;
                            }
                            else if (i == 1)
                            {
                                freeDwa++;
                            }
                            else
                            {
                                freeTsy++;
                            }
                            liczbaJednostki[i]--;
                            if (liczbaJednostki[i] * mojeTypy.typyJednostek[i].koszt[numerek] <= cenaZaJednostki[i])
                            {
                                // Setting h to iloscRazy ends the loop after this pass.
                                h = iloscRazy;
                            }
                        }
                    }
                }
                PanelJednostek.SetActive(false);
                liczbaJednostki[2] = 0;
                cenaZaJednostki[2] = 0;
                sprawdzanieDoJednostek(2);
                liczbaJednostki[1] = 0;
                cenaZaJednostki[1] = 0;
                sprawdzanieDoJednostek(1);
                liczbaJednostki[0] = 0;
                cenaZaJednostki[0] = 0;
                sprawdzanieDoJednostek(0);
                infoOJednostkach.gameObject.SetActive(false);

            }
            // A slot whose building is missing gets black buttons; a built slot gets separate
            // colors for minus, plus and confirm.
            if (statsy.jednostka[0] == false)
            {
                przyciskMinus[0].image.color = new Color(0, 0, 0);
                przyciskPlus[0].image.color = new Color(0, 0, 0);
                przyciskZatwierdz[0].image.color = new Color(0, 0, 0);
            }
            else
            {
                przyciskMinus[0].image.color = new Color(255, 0, 0);
                przyciskPlus[0].image.color = new Color(0, 255, 0);
                przyciskZatwierdz[0].image.color = new Color(0, 0, 255);
            }

            if (statsy.jednostka[1] == false)
            {
                przyciskMinus[1].image.color = new Color(0, 0, 0);
                przyciskPlus[1].image.color = new Color(0, 0, 0);
                przyciskZatwierdz[1].image.color = new Color(0, 0, 0);
            }
            else
            {
                przyciskMinus[1].image.color = new Color(255, 0, 0);
                przyciskPlus[1].image.color = new Color(0, 255, 0);
                przyciskZatwierdz[1].image.color = new Color(0, 0, 255);
            }

            if (statsy.jednostka[2] == false)
            {
                przyciskMinus[2].image.color = new Color(0, 0, 0);
                przyciskPlus[2].image.color = new Color(0, 0, 0);
                przyciskZatwierdz[2].image.color = new Color(0, 0, 0);
            }
            else
            {
                przyciskMinus[2].image.color = new Color(255, 0, 0);
                przyciskPlus[2].image.color = new Color(0, 255, 0);
                przyciskZatwierdz[2].image.color = new Color(0, 0, 255);
            }
        }

    }
    /// <summary>
    /// Toggles the trade panel, but only after the trade building has set statsy.wymianaZasobow.
    /// </summary>
    public void wejscieWWymiane()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            muzuka.dzwiek(3);
            if (statsy.wymianaZasobow == true)
            {
                if (PanelWymiany.gameObject.activeSelf == false)
                {
                    PanelWymiany.SetActive(true);

                }
                else if (PanelWymiany.gameObject.activeSelf == true)
                {
                    PanelWymiany.SetActive(false);

                }
            }
        }
    }
    /// <summary>
    /// Closes the capital panel, switches the playlist and clears the interface flag that
    /// OnMouseDown checks. There is no turn check here.
    /// </summary>
    public void wyjscieZeStolicy()
    {
        if (PanelStolicy.gameObject.activeSelf)
        {
            muzuka.zmianaPlaylisty(/*Gra, Ekonomiczny janusz*/1);
            PanelStolicy.SetActive(false);
            manadzerTury.movMan.interfejsOn = false;
        }
    }
    public void wyjscieZOpisuBudynku()
    {
        if (opisBudynku.gameObject.activeSelf)
        {
            opisBudynku.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Each building button stores its doZbudowania index and opens the description only for a
    /// building that is not yet built. For a built one, the index still changes but nothing opens.
    /// </summary>
    public void przyciskTrade()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            numerZaznaczonegoBudynku = 0;
            if (doZbudowania[numerZaznaczonegoBudynku].zbudowane == false)
            {
                informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
                opisBudynku.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Index 1 selects the upgrades building; the pattern is the same as index 0.
    /// </summary>
    public void przyciskUpgrade()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            numerZaznaczonegoBudynku = 1;
            if (doZbudowania[numerZaznaczonegoBudynku].zbudowane == false)
            {
                informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
                opisBudynku.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Indices 2-4 select the three unit buildings, which unlock recruiting in the matching unit
    /// slot.
    /// </summary>
    public void przyciskJednostkaJeden()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            numerZaznaczonegoBudynku = 2;
            if (doZbudowania[numerZaznaczonegoBudynku].zbudowane == false)
            {
                informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
                opisBudynku.gameObject.SetActive(true);
            }
        }
    }
    public void przyciskJednostkaDwa()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            numerZaznaczonegoBudynku = 3;
            if (doZbudowania[numerZaznaczonegoBudynku].zbudowane == false)
            {
                informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
                opisBudynku.gameObject.SetActive(true);
            }
        }
    }
    public void przyciskJednostkaTrzy()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            numerZaznaczonegoBudynku = 4;
            if (doZbudowania[numerZaznaczonegoBudynku].zbudowane == false)
            {
                informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
                opisBudynku.gameObject.SetActive(true);
            }
        }
    }
    public void przyciskZasoby()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            numerZaznaczonegoBudynku = 5;
            if (doZbudowania[numerZaznaczonegoBudynku].zbudowane == false)
            {
                informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
                opisBudynku.gameObject.SetActive(true);
            }
        }
    }
    public void przyciskZaopatrzenie()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            numerZaznaczonegoBudynku = 6;
            if (doZbudowania[numerZaznaczonegoBudynku].zbudowane == false)
            {
                informacjeOBudynku(doZbudowania[numerZaznaczonegoBudynku]);
                opisBudynku.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Index 7 has levels: its gold cost is read from kosztZloto at the current build count
    /// licznikRazy, not at the faction column, so each level has its own price. It fills the panel
    /// directly instead of calling informacjeOBudynku, so kosztZloto needs an entry for every
    /// reachable count.
    /// </summary>
    public void przyciskDochod()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            numerZaznaczonegoBudynku = 7;
            if (doZbudowania[numerZaznaczonegoBudynku].zbudowane == false)
            {
                nazwa.text = doZbudowania[numerZaznaczonegoBudynku].nazwa[numerek];
                kosztZloto.text = "" + doZbudowania[numerZaznaczonegoBudynku].kosztZloto[doZbudowania[numerZaznaczonegoBudynku].licznikRazy];
                kosztDrewno.text = "" + doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek];
                kosztZelazo.text = "" + doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek];
                kosztKrysztaly.text = "" + doZbudowania[numerZaznaczonegoBudynku].kosztKrysztaly;
                kosztJasnostal.text = "" + doZbudowania[numerZaznaczonegoBudynku].kosztJasnostal;
                opis.text = doZbudowania[numerZaznaczonegoBudynku].opis[numerek];
                opisBudynku.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Builds the selected building when the resources are there and jedenNaTure is false. Index 7
    /// has its own branch, which charges only gold, wood and iron.
    /// </summary>
    public void przyciskBudowanie()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if(numerZaznaczonegoBudynku == 7 && jedenNaTure == false)
            {
                // The gold cost is read at licznikRazy before the increment, so a build made at
                // count n pays kosztZloto[n].
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= doZbudowania[numerZaznaczonegoBudynku].kosztZloto[doZbudowania[numerZaznaczonegoBudynku].licznikRazy]
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno >= doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek]
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo >= doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek])
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= doZbudowania[numerZaznaczonegoBudynku].kosztZloto[doZbudowania[numerZaznaczonegoBudynku].licznikRazy];
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek];
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek];
                    doZbudowania[numerZaznaczonegoBudynku].licznikRazy++;
                    doZbudowania[numerZaznaczonegoBudynku].zbudowane = true;
                    opisBudynku.gameObject.SetActive(false);
                    jedenNaTure = true;
                    // Income grows per level: the gold bonus rises by 500 when the count reaches
                    // 1, by 1000 at 2 and by 2000 at 3, adding 3500 over three levels.
                    if(doZbudowania[numerZaznaczonegoBudynku].licznikRazy == 1)
                    {
                        statsy.bonusZloto += 500;
                    }
                    else if(doZbudowania[numerZaznaczonegoBudynku].licznikRazy == 2)
                    {
                        statsy.bonusZloto += 1000;
                    }
                    else if(doZbudowania[numerZaznaczonegoBudynku].licznikRazy == 3)
                    {
                        statsy.bonusZloto += 2000;
                    }
                }
            }
            else
            {
                // Other buildings charge all five resources, using the faction column for gold,
                // wood and iron. If index 7 is selected while jedenNaTure is true, control also
                // lands here, the jedenNaTure test fails and nothing is built.
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= doZbudowania[numerZaznaczonegoBudynku].kosztZloto[numerek]
                    && manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno >= doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek]
                    && manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo >= doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek]
                    && manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly >= doZbudowania[numerZaznaczonegoBudynku].kosztKrysztaly
                    && manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal >= doZbudowania[numerZaznaczonegoBudynku].kosztJasnostal
                    && jedenNaTure == false)
                {
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= doZbudowania[numerZaznaczonegoBudynku].kosztZloto[numerek];
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= doZbudowania[numerZaznaczonegoBudynku].kosztDrewno[numerek];
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= doZbudowania[numerZaznaczonegoBudynku].kosztZelazo[numerek];
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly -= doZbudowania[numerZaznaczonegoBudynku].kosztKrysztaly;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal -= doZbudowania[numerZaznaczonegoBudynku].kosztJasnostal;

                    doZbudowania[numerZaznaczonegoBudynku].licznikRazy++;
                    doZbudowania[numerZaznaczonegoBudynku].zbudowane = true;
                    opisBudynku.gameObject.SetActive(false);
                    jedenNaTure = true;
                    // Effects by index: 0 enables trading, 1 enables research, 2-4 unlock the
                    // matching unit slot, 5 adds a faction-dependent income bonus, and 6 raises
                    // zaopatrzenieStolicy by 10.
                    if (numerZaznaczonegoBudynku == 0)
                    {
                        statsy.wymianaZasobow = true;
                    }
                    else if (numerZaznaczonegoBudynku == 1)
                    {
                        statsy.ulepszeniaActive = true;
                    }
                    else if (numerZaznaczonegoBudynku == 2)
                    {
                        statsy.jednostka[0] = true;
                    }
                    else if (numerZaznaczonegoBudynku == 3)
                    {
                        statsy.jednostka[1] = true;
                    }
                    else if (numerZaznaczonegoBudynku == 4)
                    {
                        statsy.jednostka[2] = true;
                    }
                    else if (numerZaznaczonegoBudynku == 5)
                    {
                        // Building 5 gives Ludzie +500 to the gold bonus, Mroczni +2 to the iron
                        // bonus and Las +2 to the wood bonus; any other frakcja string gets
                        // nothing.
                        if(manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                        {
                            statsy.bonusZloto += 500;
                        }
                        else if(manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Mroczni")
                        {
                            statsy.bonusZelazo += 2;
                        }
                        else if(manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las")
                        {
                            statsy.bonusDrewno += 2;
                        }
                    }
                    else if (numerZaznaczonegoBudynku == 6)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].zaopatrzenieStolicy += 10;
                    }
                }
            }
            // The sound plays on every press during the owner's turn, whether or not the build
            // went through.
            muzuka.dzwiek(0);
        }
    }
    /// <summary>
    /// Each give-side selector stores a resource name and recomputes the step sizes, which also
    /// resets both amounts to 0. The selectors do not check the turn.
    /// </summary>
    public void przyciskZłotoPrzed()
    {
        zasóbPrzed = "Złoto";
        sprawdzanieMnoznikow();
    }
    public void przyciskZelazoPrzed()
    {
        zasóbPrzed = "Żelazo";
        sprawdzanieMnoznikow();
    }
    public void przyciskDrewnoPrzed()
    {
        zasóbPrzed = "Drewno";
        sprawdzanieMnoznikow();
    }
    public void przyciskKryształyPrzed()
    {
        zasóbPrzed = "Kryształy";
        sprawdzanieMnoznikow();
    }
    public void przyciskJasnostalPrzed()
    {
        zasóbPrzed = "Jasnostal";
        sprawdzanieMnoznikow();
    }
    /// <summary>
    /// Receive-side selectors work the same way on zasóbPo.
    /// </summary>
    public void przyciskZłotoPo()
    {
        zasóbPo = "Złoto";
        sprawdzanieMnoznikow();
    }
    public void przyciskZelazoPo()
    {
        zasóbPo = "Żelazo";
        sprawdzanieMnoznikow();
    }
    public void przyciskDrewnoPo()
    {
        zasóbPo = "Drewno";
        sprawdzanieMnoznikow();
    }
    public void przyciskKryształyPo()
    {
        zasóbPo = "Kryształy";
        sprawdzanieMnoznikow();
    }
    public void przyciskJasnostalPo()
    {
        zasóbPo = "Jasnostal";
        sprawdzanieMnoznikow();
    }
    /// <summary>
    /// Steps both amounts down together. If either would drop below 0, both return to 0, so the
    /// pair keeps its ratio. Example: gold to wood at 200:1 with 200 given, one minus leaves 0 and
    /// 0.
    /// </summary>
    public void przyciskNaMinus()
    {
        liczbaPrzed -= mnoznikPrzed;
        liczbaPo -= mnoznikPo;
        if (liczbaPrzed < 0 || liczbaPo < 0)
        {
            liczbaPrzed = 0;
            liczbaPo = 0;
        }
    }
    /// <summary>
    /// Allows another step only if the amount given after the step is still within the current
    /// player's stock of the chosen source. Example: with 7 wood and a 3:1 ratio, steps reach 6
    /// given and 2 received, but not 9.
    /// </summary>
    public void przyciskNaPlus()
    {
        if (zasóbPrzed == "Drewno")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        else if (zasóbPrzed == "Żelazo")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        else if (zasóbPrzed == "Kryształy")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        else if (zasóbPrzed == "Jasnostal")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        else if (zasóbPrzed == "Złoto")
        {
            if (liczbaPrzed + mnoznikPrzed <= manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto)
            {
                mozna = true;
            }
            else
            {
                mozna = false;
            }
        }
        // If no source has been chosen, no branch above runs and mozna keeps the value from the
        // previous press.
        if (mozna)
        {
            liczbaPrzed += mnoznikPrzed;
            liczbaPo += mnoznikPo;
        }
    }
    /// <summary>
    /// Takes liczbaPrzed of the source resource, adds liczbaPo of the target and feeds the market.
    /// The amounts were checked against stock only as they grew, in przyciskNaPlus.
    /// </summary>
    public void przyciskNaZatwierdzenieWymiany()
    {
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (zasóbPrzed == "Drewno")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= liczbaPrzed;
                // Market potential rises by 50 per unit of wood or iron, 100 per unit of crystals
                // or jasnostal, and 1 per unit of gold given. Example: 10 wood add 500, which is
                // 10% on market rewards through wartoscR / 50.
                wartoscR += 50 * liczbaPrzed;
                // For a Ludzie tree with a branch unlocked, giving a resource shifts chances
                // toward its outcome: wood favours 0, iron 1, crystals 2 and jasnostal 3. The
                // favoured outcome gains 3 per unit and the other three lose 1 per unit, and then
                // the tree's sprawdzanieSzans runs. This block indexes by the owner, numerGracza.
                if (manadzerTury.gracze[numerGracza].sprawdzanieFrakcji() == 0)
                {
                    if (manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].wolnyRynek[0] > 0)
                    {
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[0] += 3 * liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[1] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[2] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[3] -= liczbaPrzed;
                    }
                    if (manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].wolnyRynek[1] > 0)
                    {
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[0] += 3 * liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[1] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[2] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[3] -= liczbaPrzed;
                    }
                    manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].sprawdzanieSzans();
                }
            }
            else if (zasóbPrzed == "Żelazo")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= liczbaPrzed;
                wartoscR += 50 * liczbaPrzed;
                if (manadzerTury.gracze[numerGracza].sprawdzanieFrakcji() == 0)
                {
                    if (manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].wolnyRynek[0] > 0)
                    {
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[0] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[1] += 3 * liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[2] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[3] -= liczbaPrzed;
                    }
                    if (manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].wolnyRynek[1] > 0)
                    {
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[0] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[1] += 3 * liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[2] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[3] -= liczbaPrzed;
                    }
                    manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].sprawdzanieSzans();
                }
            }
            else if (zasóbPrzed == "Kryształy")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly -= liczbaPrzed;
                wartoscR += 100 * liczbaPrzed;
                if (manadzerTury.gracze[numerGracza].sprawdzanieFrakcji() == 0)
                {
                    if (manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].wolnyRynek[0] > 0)
                    {
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[0] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[1] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[2] += 3 * liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[3] -= liczbaPrzed;
                    }
                    if (manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].wolnyRynek[1] > 0)
                    {
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[0] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[1] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[2] += 3 * liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[3] -= liczbaPrzed;
                    }
                    manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].sprawdzanieSzans();
                }
            }
            else if (zasóbPrzed == "Jasnostal")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal -= liczbaPrzed;
                wartoscR += 100 * liczbaPrzed;
                if (manadzerTury.gracze[numerGracza].sprawdzanieFrakcji() == 0)
                {
                    if (manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].wolnyRynek[0] > 0)
                    {
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[0] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[1] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[2] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseCywilne[3] += 3 * liczbaPrzed;
                    }
                    if (manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].wolnyRynek[1] > 0)
                    {
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[0] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[1] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[2] -= liczbaPrzed;
                        manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].szanseWojskowe[3] += 3 * liczbaPrzed;
                    }
                    manadzerTury.gracze[numerGracza].drzewka.ludzieDrzewo[numerGracza].sprawdzanieSzans();
                }
            }
            else if (zasóbPrzed == "Złoto")
            {
                // Gold only adds to the potential and changes no chances.
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= liczbaPrzed;
                wartoscR += liczbaPrzed;
            }
            if (zasóbPo == "Drewno")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno += liczbaPo;
            }
            else if (zasóbPo == "Żelazo")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo += liczbaPo;
            }
            else if (zasóbPo == "Kryształy")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly += liczbaPo;
            }
            else if (zasóbPo == "Jasnostal")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal += liczbaPo;
            }
            else if (zasóbPo == "Złoto")
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto += liczbaPo;
            }
        }
        // Both amounts are cleared even when the turn check failed.
        liczbaPrzed = 0;
        liczbaPo = 0;
    }

    //Akcja kupowania jednostek
    public void przyciskKup(int numerPrzycisku)
    {
        // Commits the pending pick of one slot. The units join the army standing in the capital's
        // zone if there is one; otherwise they go to the current player's first inactive army.
        // Either way, gold and, for numerek 0, population are charged, the player's unit total
        // grows, and all three slots are cleared at the end.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            int numerPrzelotowy = 0;
            bool wartownik = false;
            if (liczbaJednostki[numerPrzycisku] > 0)
            {
                if (strefa.armiaJest == true)
                {
                    // Any natural-selection bonus on the army in the zone is settled before the
                    // new units join. Unless selekcjaNaturalna is 3, the bonus is dropped; at 3,
                    // it becomes attack and defence for one unit type.
                    if (strefa.armiaWStrefie.selekcja == true)
                    {
                        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].selekcjaNaturalna != 3)
                        {
                            strefa.armiaWStrefie.bonusTutaj = 0;
                            strefa.armiaWStrefie.selekcja = false;
                        }
                        else
                        {
                            //Ustalanie który z retrosów ma mniej niż 3 sojusznikó i otrzymuje bonusy
                            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].driady < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].drzewce && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].driady < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].rozce)
                            {
                                // The type with strictly the fewest members gains (int)(bonusTutaj
                                // * ekosystem * 0.1) attack and defence: driady map to type 0,
                                // drzewce to 1 and rozce to 2. Example: bonusTutaj 10 and
                                // ekosystem 4 give 4. These changes go to the player's typy
                                // object, while costs here come from mojeTypy.
                                bonusEkosystemu = strefa.armiaWStrefie.bonusTutaj;
                                bonusEkosystemu *= manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem * 0.1;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[0].atak[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += (int)bonusEkosystemu;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[0].obrona[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += (int)bonusEkosystemu;
                            }
                            else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].drzewce < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].driady && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].drzewce < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].rozce)
                            {
                                bonusEkosystemu = strefa.armiaWStrefie.bonusTutaj;
                                bonusEkosystemu *= manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem * 0.1;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].atak[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += (int)bonusEkosystemu;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[1].obrona[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += (int)bonusEkosystemu;
                            }
                            else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].rozce < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].driady && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].rozce < manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].drzewce)
                            {
                                bonusEkosystemu = strefa.armiaWStrefie.bonusTutaj;
                                bonusEkosystemu *= manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem * 0.1;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].atak[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += (int)bonusEkosystemu;
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].typy.typyJednostek[2].obrona[manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji()] += (int)bonusEkosystemu;
                            }
                            // With a tie for fewest, no type gains anything, but the bonus and the
                            // flag are still cleared.
                            strefa.armiaWStrefie.bonusTutaj = 0;
                            strefa.armiaWStrefie.selekcja = false;

                        }
                    }
                    // Slot search: a slot already holding this unit level wins, and the last one
                    // wins if there are several. Otherwise the first empty slot (level 0) is used.
                    // If neither exists nothing is bought, and the pick is still cleared below.
                    for (int i = 0; i < strefa.armiaWStrefie.jednostki.Length; i++)
                    {
                        if ((strefa.armiaWStrefie.jednostki[i].poziomJednostki == 0 && !wartownik) || strefa.armiaWStrefie.jednostki[i].poziomJednostki == numerPrzycisku + 1)
                        {
                            numerPrzelotowy = i;
                            wartownik = true;
                        }
                    }
                    if (wartownik)
                    {
                        // The chosen slot takes level numerPrzycisku + 1 and adds the new units to
                        // its current count.
                        int liczbaPrzelotowa = strefa.armiaWStrefie.jednostki[numerPrzelotowy].liczebność;
                        strefa.armiaWStrefie.jednostki[numerPrzelotowy].poziomJednostki = numerPrzycisku + 1;
                        strefa.armiaWStrefie.jednostki[numerPrzelotowy].liczebność = liczbaPrzelotowa + liczbaJednostki[numerPrzycisku];
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= cenaZaJednostki[numerPrzycisku];
                        if (numerek == 0)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc -= liczbaJednostki[numerPrzycisku];
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].inProgres -= liczbaJednostki[numerPrzycisku];
                        }
                        manadzerTury.sumyJednostek[numerGracza] += liczbaJednostki[numerPrzycisku];
                        liczbaJednostki[numerPrzycisku] = 0;
                        cenaZaJednostki[numerPrzycisku] = 0;

                        liczbaJednostek[numerPrzycisku].text = "" + liczbaJednostki[numerPrzycisku];
                        kosztJednostek[numerPrzycisku].text = "" + cenaZaJednostki[numerPrzycisku];
                    }
                }
                else
                {
                    // Without an army in the zone, the first inactive army is activated at
                    // pozycjaStartowa. Its first slot is overwritten with the new units and
                    // faction numerek, and przywrocPunkty restores its movement points. If every
                    // army is active, nothing is bought.
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length; i++)
                    {
                        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].aktywnosc == false)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].aktywnosc = true;
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].gameObject.SetActive(true);
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].pozycjaPoczatkowa = manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].pozycjaStartowa;
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[0].poziomJednostki = numerPrzycisku + 1;
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[0].liczebność = liczbaJednostki[numerPrzycisku];
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].jednostki[0].frakcja = numerek;
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= cenaZaJednostki[numerPrzycisku];
                            if (numerek == 0)
                            {
                                manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc -= liczbaJednostki[numerPrzycisku];
                            }
                            manadzerTury.sumyJednostek[numerGracza] += liczbaJednostki[numerPrzycisku];
                            liczbaJednostki[numerPrzycisku] = 0;
                            cenaZaJednostki[numerPrzycisku] = 0;

                            liczbaJednostek[numerPrzycisku].text = "" + liczbaJednostki[numerPrzycisku];
                            kosztJednostek[numerPrzycisku].text = "" + cenaZaJednostki[numerPrzycisku];
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].przywrocPunkty();
                            // Setting i past the length and breaking both end the loop after one
                            // army.
                            i = manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length;
                            break;
                        }
                    }
                }
            }
            //Inicjacja bohatera - podliczenie sumy jednostek
            //
            liczbaJednostki[0] = 0;
            // All slots are cleared after every attempt, whether or not anything was bought.
            cenaZaJednostki[0] = 0;
            liczbaJednostki[1] = 0;
            cenaZaJednostki[1] = 0;
            liczbaJednostki[2] = 0;
            cenaZaJednostki[2] = 0;


            //Uaktualnienie panligu jednostki
            sprawdzanieDoJednostek(0);
            sprawdzanieDoJednostek(1);
            sprawdzanieDoJednostek(2);
        }
    }

    //Akcje w panelu ulepszeń
    //Metoda do wejścia i wyjścia z panelu ulepszeń
    public void przyciskUlepszenia()
    {
        // Closing hides both the research panel and the unit panel. Opening requires the research
        // building (statsy.ulepszeniaActive) and shows both panels together.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (panelUlepszen.gameObject.activeSelf == true)
            {
                panelUlepszen.gameObject.SetActive(false);
                PanelJednostek.gameObject.SetActive(false);

            }
            else if (statsy.ulepszeniaActive == true)
            {
                panelUlepszen.gameObject.SetActive(true);
                PanelJednostek.gameObject.SetActive(true);
            }
        }
    }
    //Metoda do uruchomienia procesu badań przypisany do guzików w panelu ulepszeń
    public void przyciskZacznijBadanie(int numer)
    {
        // Starts a study on track numer if the current player has 1000*(level+1) gold and
        // 3*(level+1) of each other resource, the level is below 3 and the track is idle. The cost
        // is paid at once. Example: level 2 costs 3000 gold and 9 of each other resource. Update
        // completes the study once the slider is full.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (numer == 0)
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= 1000 * (statsy.ulepszenie[0] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno >= 3 * (statsy.ulepszenie[0] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo >= 3 * (statsy.ulepszenie[0] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly >= 3 * (statsy.ulepszenie[0] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal >= 3 * (statsy.ulepszenie[0] + 1)
                && statsy.ulepszenie[0] < 3 && badanie[numer] == false)
                {
                    badanie[numer] = true;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= 1000 * (statsy.ulepszenie[0] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= 3 * (statsy.ulepszenie[0] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= 3 * (statsy.ulepszenie[0] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly -= 3 * (statsy.ulepszenie[0] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal -= 3 * (statsy.ulepszenie[0] + 1);
                }
            }
            else if (numer == 1)
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= 1000 * (statsy.ulepszenie[1] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno >= 3 * (statsy.ulepszenie[1] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo >= 3 * (statsy.ulepszenie[1] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly >= 3 * (statsy.ulepszenie[1] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal >= 3 * (statsy.ulepszenie[1] + 1)
                && statsy.ulepszenie[1] < 3 && badanie[numer] == false)
                {
                    badanie[numer] = true;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= 1000 * (statsy.ulepszenie[1] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= 3 * (statsy.ulepszenie[1] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= 3 * (statsy.ulepszenie[1] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly -= 3 * (statsy.ulepszenie[1] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal -= 3 * (statsy.ulepszenie[1] + 1);
                }
            }
            else if (numer == 2)
            {
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= 1000 * (statsy.ulepszenie[2] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno >= 3 * (statsy.ulepszenie[2] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo >= 3 * (statsy.ulepszenie[2] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly >= 3 * (statsy.ulepszenie[2] + 1)
                && manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal >= 3 * (statsy.ulepszenie[2] + 1)
                && statsy.ulepszenie[2] < 3 && badanie[numer] == false)
                {
                    badanie[numer] = true;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= 1000 * (statsy.ulepszenie[2] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= 3 * (statsy.ulepszenie[2] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= 3 * (statsy.ulepszenie[2] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly -= 3 * (statsy.ulepszenie[2] + 1);
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal -= 3 * (statsy.ulepszenie[2] + 1);
                }
            }
            // A Las player with skróconeBadania starts a newly begun study at day 1 instead of day
            // 0.
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las" && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].skróconeBadania == true && badanie[numer] && dzienBadania[numer] == 0)   //Badania skrócone dzięki Fauno.
            {
                dzienBadania[numer] = 1;

            }
        }
    }
    //Metoda do ukończenia 
    public void ukonczenieBadania(int numerBadania)
    {
        // Raises the track's level and adds 3 attack and defence to the matching unit type in
        // column numerek. A Las player with ulepszoneBadania gets 6 instead. Reaching level 3 adds
        // a faction-specific extra, and Las with adaptacja 1 also gain a timed adaptive bonus.
        if (numerGracza == manadzerTury.aktualnyGracz)
        {
            if (numerBadania == 0)
            {
                statsy.ulepszenie[0]++;

                mojeTypy.typyJednostek[0].atak[numerek] += 3;
                mojeTypy.typyJednostek[0].obrona[numerek] += 3;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las")
                {
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ulepszoneBadania == true)
                    {
                        mojeTypy.typyJednostek[0].atak[numerek] += 3;
                        mojeTypy.typyJednostek[0].obrona[numerek] += 3;
                    }
                }
                // Level 3 extras for type 0: Ludzie get +4 life and +1 to both min and max damage,
                // Mroczni get +2 max and +1 min damage, and others get +2 initiative.
                if (statsy.ulepszenie[0] == 3)
                {
                    if (numerek == 0)
                    {
                        mojeTypy.typyJednostek[0].zycie[numerek] += 4;
                        mojeTypy.typyJednostek[0].obrazeniaMaks[numerek]++;
                        mojeTypy.typyJednostek[0].obrazeniaMin[numerek] += 1;
                    }
                    else if (numerek == 1)
                    {
                        mojeTypy.typyJednostek[0].obrazeniaMaks[numerek] += 2;
                        mojeTypy.typyJednostek[0].obrazeniaMin[numerek] += 1;
                    }
                    else
                    {
                        mojeTypy.typyJednostek[0].inicjatywa[numerek] += 2;
                    }
                }
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las" && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].adaptacja == 1)
                {
                    // Adaptive bonus: (int)(ekosystem * level * 0.5) is added to this type's
                    // bonusAdaptacyjny, which InformacjeOJednostce shows, and czasTrwaniaBonusu is
                    // set to 3. Example: ekosystem 5 at level 3 gives 7.5, stored as 7.
                    bonusEkosystemu = manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem * statsy.ulepszenie[0] * 0.5;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].bonusAdaptacyjny[0] += (int)bonusEkosystemu;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].czasTrwaniaBonusu = 3;
                }
            }
            else if (numerBadania == 1)
            {
                statsy.ulepszenie[1]++;
                mojeTypy.typyJednostek[1].atak[numerek] += 3;
                mojeTypy.typyJednostek[1].obrona[numerek] += 3;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las")
                {
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ulepszoneBadania == true)
                    {
                        mojeTypy.typyJednostek[1].atak[numerek] += 3;
                        mojeTypy.typyJednostek[1].obrona[numerek] += 3;
                    }
                }
                // Level 3 extras for type 1: Ludzie get +2 initiative, Mroczni +2 min damage, and
                // others +3 speed.
                if (statsy.ulepszenie[1] == 3)
                {
                    if (numerek == 0)
                    {
                        mojeTypy.typyJednostek[1].inicjatywa[numerek] += 2;
                    }
                    else if (numerek == 1)
                    {
                        mojeTypy.typyJednostek[1].obrazeniaMin[numerek] += 2;
                    }
                    else
                    {
                        mojeTypy.typyJednostek[1].predkosc[numerek] += 3;
                    }
                }
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las" && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].adaptacja == 1)
                {
                    bonusEkosystemu = manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem * statsy.ulepszenie[1] * 0.5;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].bonusAdaptacyjny[1] += (int)bonusEkosystemu;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].czasTrwaniaBonusu = 3;
                }
            }
            else if (numerBadania == 2)
            {
                statsy.ulepszenie[2]++;
                mojeTypy.typyJednostek[2].atak[numerek] += 3;
                mojeTypy.typyJednostek[2].obrona[numerek] += 3;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las")
                {
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ulepszoneBadania == true)
                    {
                        mojeTypy.typyJednostek[2].atak[numerek] += 3;
                        mojeTypy.typyJednostek[2].obrona[numerek] += 3;
                    }
                }
                // Level 3 extras for type 2: Ludzie get +10 crit, Mroczni +5 max damage, and
                // others +15 life.
                if (statsy.ulepszenie[2] == 3)
                {
                    if (numerek == 0)
                    {
                        mojeTypy.typyJednostek[2].kryt[numerek] += 10;
                    }
                    else if (numerek == 1)
                    {
                        mojeTypy.typyJednostek[2].obrazeniaMaks[numerek] += 5;
                    }
                    else
                    {
                        mojeTypy.typyJednostek[2].zycie[numerek] += 15;
                    }
                }
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las" && manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].adaptacja == 1)
                {
                    bonusEkosystemu = manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem * statsy.ulepszenie[2] * 0.5;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].bonusAdaptacyjny[2] += (int)bonusEkosystemu;
                    manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].czasTrwaniaBonusu = 3;
                }
            }
        }
    }
    /// <summary>
    /// Toggles the market panel on the owner's turn, and only when at least one market branch is
    /// unlocked for the current player.
    /// </summary>
    public void getOutOfRynek()
    {
        if (manadzerTury.aktualnyGracz == numerGracza)
        {
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].wolnyRynek[0] > 0 || manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].wolnyRynek[1] > 0)
            {
                if (panelRynku.gameObject.activeSelf)
                {
                    panelRynku.gameObject.SetActive(false);
                }
                else
                {
                    panelRynku.gameObject.SetActive(true);
                }
            }
        }
    }
}
