/*
 * Runs the turn cycle and the resource HUD for the players in gracze. Each frame, Update refreshes
 * the player count, the shared unit types, the movement bar and the resource texts. KoniecTury
 * works only while the interface is off: it rolls back an unfinished move, advances aktualnyGracz,
 * resets armies, buildings and capitals, and shows the start-of-turn panel with the interface on.
 * Confirming that panel runs okPoczatek, which turns the interface off and applies per-turn costs
 * and income. przekrec carries whether the player index wrapped, so the turn number rises only
 * then.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurnAndGame : MonoBehaviour
{
    public int aktualnaTura;

    public MenadzerGracza[] gracze;
    public SavingOpowiesc zapisy;
    /// <summary>
    /// Index into gracze of the player whose turn it is, also used to index per-player entries in
    /// capitals, tech trees and buildings.
    /// </summary>
    public int aktualnyGracz;
    public int numerGracza;
    /// <summary>
    /// Recounted in every Update as the number of non-null gracze entries. Code below uses it as an
    /// index bound, which matches only when those entries sit at the front.
    /// </summary>
    public int liczbaGraczy;

    public bool opowiesc;
    public int kolejnyRozdzial;

    public Text zloto;
    public Text drewno;
    public Text zelazo;
    public Text jasnostal;
    public Text krysztaly;
    public Text zaopatrzenie;

    /// <summary>
    /// While any of these is set, the matching resource text is left unchanged; all five clear
    /// together when licznik runs out.
    /// </summary>
    public bool zlotoGain;
    public bool drewnoGain;
    public bool zelazoGain;
    public bool jasnostalGain;
    public bool krysztalyGain;

    public float licznik;

    public MovementManager movMan;
    public Button Koniec;

    public GameObject poczatekTury;
    public Button poczatekTuryOk;
    public Text poczatekTuryTura;
    public Text poczatekTuryGracz;
    public Text poczatekTuryPrzychod;

    public Slider movementBar;
    public Stolica[] wszystkieStolice;

    public bool walka;
    public Rozpoczecie start;

    public GameObject victoryScreen;
    public Text victorytext;

    public Color przegrana;
    public Color wygrana;

    public Objetctives cele;

    public Typy tpy;
    public Typy neutrale;

    public GameObject przypominajka;
    public bool przypomnienie;

    public ManadzerWalki manadzerWalki;

    public MusicManadzer muzyka;

    private float rozdanie = 0;

    public Text wynik;
    public Button okWynik;

    public Text xpLiczba;

    public GameObject wprowadzenie;
    public Button koniecWprowadzenia;
    public Text[] wprowadzenieFrakcji;
    public Text tytul;
    public bool tutorial;

    public bool samouczek;

    public Tutorial wzkazówki;

    public GameObject scoreScreeeen;
    public Text[] nazwy;
    public Text[] zasoby;
    public int[] sumyZasobow;
    public Text[] jednostki;
    public int[] sumyJednostek;
    public Text[] bitwy;
    public int[] wygraneBitwy;
    public Text[] poziom;
    public Text[] ktoWygral;

    public bool opisFrakcji;
    public bool brakCeli;

    public GameObject[] doWylaczenia;

    public GameObject lewyDolny;
    /// <summary>
    /// True when the last KoniecTury finished a full round or there is only one player, which tells
    /// okPoczatek to raise aktualnaTura.
    /// </summary>
    private bool przekrec;
    public bool saved;

    // Start is called before the first frame update
    void Start()
    {
        movMan = FindObjectOfType<MovementManager>();
        Koniec.onClick.AddListener(KoniecTury);
        poczatekTuryOk.onClick.AddListener(okPoczatek);
        aktualnaTura = 0;

        numerGracza = 1;

        // The interface starts on, so KoniecTury does nothing until okPoczatek has turned it off.
        movMan.interfejsOn = true;

        okWynik.onClick.AddListener(okOk);
        koniecWprowadzenia.onClick.AddListener(zamknijTutorial);
        przekrec = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(!wzkazówki)
        {
            wzkazówki = FindObjectOfType<Tutorial>();
        }



        liczbaGraczy = 0;
        for (int i = 0; i < gracze.Length; i++)
        {
            if (gracze[i])
                liczbaGraczy++;
        }
        // The objectives panel is hidden in games with more than one player, or when brakCeli is
        // set.
        if(liczbaGraczy > 1 || brakCeli)
        {
            cele.gameObject.SetActive(false);
        }

        // Set true each frame and cleared by KoniecTury, so that method's przypomnienie test holds
        // whenever a frame has passed since the previous turn end.
        przypomnienie = true;

        if (victoryScreen.activeSelf)
            movMan.interfejsOn = true;


        if (gracze[aktualnyGracz])
        {
            // Each frame, the player and every unit in each of its armies are pointed at tpy.
            gracze[aktualnyGracz].typy = tpy;

            for (int i = 0; i < gracze[aktualnyGracz].armieGracza.Length; i++)
            {
                for (int j = 0; j < gracze[aktualnyGracz].armieGracza[i].jednostki.Length; j++)
                {
                    gracze[aktualnyGracz].armieGracza[i].jednostki[j].typy = tpy;
                }
            }
        }

        cele.kolorPrzegranej = przegrana;
        cele.kolorZwyciestwa = wygrana;

        if (movMan.aktualnaArmia)
        {
            movementBar.maxValue = movMan.aktualnaArmia.maxPoints;
            movementBar.value = movMan.aktualnaArmia.movementPoints;

            // Fewer than one point shows as an empty bar, so 0.5 points gives 0.
            if (movMan.aktualnaArmia.movementPoints < 1)
                movementBar.value = 0;
        }

        if (start.wystartowano)
        {
            // The faction intro runs on turn 0 while tutorial is false, and setting tutorial
            // afterwards stops it repeating on later frames. opisFrakcji only hides the panel; the
            // faction text is still chosen.
            if(aktualnaTura == 0 && !tutorial)
            {
                if(!opisFrakcji)
                {
                    wprowadzenie.gameObject.SetActive(true);
                }
                else
                {
                    wprowadzenie.gameObject.SetActive(false);
                }


                // Values 0, 1 and 2 from sprawdzanieFrakcji each enable one of the three intro
                // texts, and any other value leaves the title and texts unchanged.
                if (gracze[aktualnyGracz].sprawdzanieFrakcji() == 0)
                {
                    tytul.text = "Frakcja: Ludzie";

                    wprowadzenieFrakcji[0].gameObject.SetActive(true);
                    wprowadzenieFrakcji[1].gameObject.SetActive(false);
                    wprowadzenieFrakcji[2].gameObject.SetActive(false);
                }
                else if (gracze[aktualnyGracz].sprawdzanieFrakcji() == 1)
                {
                    tytul.text = "Frakcja: Mroczni";

                    wprowadzenieFrakcji[0].gameObject.SetActive(false);
                    wprowadzenieFrakcji[1].gameObject.SetActive(true);
                    wprowadzenieFrakcji[2].gameObject.SetActive(false);
                }
                else if(gracze[aktualnyGracz].sprawdzanieFrakcji() == 2)
                {
                    tytul.text = "Frakcja: Las";

                    wprowadzenieFrakcji[0].gameObject.SetActive(false);
                    wprowadzenieFrakcji[1].gameObject.SetActive(false);
                    wprowadzenieFrakcji[2].gameObject.SetActive(true);
                }
                tutorial = true;

            }


            poczatekTuryTura.text = "Tura: " + (aktualnaTura + 1);
            poczatekTuryGracz.text = "Gracz: " + gracze[aktualnyGracz].name;
            poczatekTuryPrzychod.text = "Przychód: " + gracze[aktualnyGracz].przyrostJasnostal + "/" + gracze[aktualnyGracz].przyrostKrysztaly + "/" + gracze[aktualnyGracz].przyrostDrewno + "/" + gracze[aktualnyGracz].przyrostZelazo + "/" + gracze[aktualnyGracz].przyrostZloto;

            if (!zlotoGain)
                zloto.text = (gracze[aktualnyGracz].złoto).ToString();
            if (!drewnoGain)
                drewno.text = (gracze[aktualnyGracz].drewno).ToString();
            if (!zelazoGain)
                zelazo.text = (gracze[aktualnyGracz].zelazo).ToString();
            if (!jasnostalGain)
                jasnostal.text = (gracze[aktualnyGracz].jasnostal).ToString();
            if (!krysztalyGain)
                krysztaly.text = (gracze[aktualnyGracz].krysztaly).ToString();

            // One countdown serves all five resources: licznik drops by frame time, so 1.5 seconds
            // lasts about 90 frames at 60 fps, and then every gain flag is cleared.
            if(zlotoGain || drewnoGain || zelazoGain || jasnostalGain || krysztalyGain)
            {
                licznik -= Time.deltaTime;
                if(licznik <= 0)
                {
                    zlotoGain = false;
                    drewnoGain = false;
                    zelazoGain = false;
                    jasnostalGain = false;
                    krysztalyGain = false;
                }
            }

            zaopatrzenie.text = gracze[aktualnyGracz].zaopatrzenie + "/" + gracze[aktualnyGracz].maksymalneZaopatrzenie;
        }


        // przykład działań wykonywanych dla różnych frakcji
        if (aktualnyGracz < liczbaGraczy)
        {
            if (gracze[aktualnyGracz].frakcja == "Las")
            {
                // With selekcjaNaturalna learned, reaching full supply raises ekosystem by one and
                // sets maxOutTimer to 3. maxOut blocks a second raise until supply falls below the
                // cap and the else branch clears it.
                if (gracze[aktualnyGracz].drzewka.lasDrzewo[aktualnyGracz].selekcjaNaturalna > 0 && gracze[aktualnyGracz].drzewka.lasDrzewo[aktualnyGracz].maxOut == false)
                {
                    if (gracze[aktualnyGracz].zaopatrzenie == gracze[aktualnyGracz].maksymalneZaopatrzenie)
                    {
                        gracze[aktualnyGracz].drzewka.lasDrzewo[aktualnyGracz].maxOut = true;
                        gracze[aktualnyGracz].drzewka.lasDrzewo[aktualnyGracz].maxOutTimer = 3;
                        gracze[aktualnyGracz].drzewka.lasDrzewo[aktualnyGracz].ekosystem++;
                    }
                }
                else
                {
                    if (gracze[aktualnyGracz].zaopatrzenie != gracze[aktualnyGracz].maksymalneZaopatrzenie)
                    {
                        gracze[aktualnyGracz].drzewka.lasDrzewo[aktualnyGracz].maxOut = false;
                    }
                }
            }
        }
    }

    public void KoniecTury()
    {
        // Random.Range with int bounds excludes the upper bound, so udPrzy is 0 or 1. Half the
        // time playlist 4 plays; otherwise the incoming player's faction number plus one is used.
        int udPrzy = Random.Range(0, 2);
        rozdanie = 0;

        // Does nothing while the interface is on; okPoczatek turns it off.
        if (!movMan.interfejsOn)
        {
            if(przypomnienie || gracze[aktualnyGracz].stolicaGracza.jedenNaTure)
            {
                // Jeżeli gracz przeniósł się gdzieś ruchem i nie zaatakował coś to dana wartośc jest przywracana
                if (obliczanieOdleglosci(movMan.aktualnaArmia.gameObject.transform.position, movMan.target) > 0.5f && movMan.aktualnaArmia.isMoving)
                {
                    // An army that is still travelling and more than 0.5 units from target goes
                    // back to where the move began and gets punktyNaPodroz refunded. Setting
                    // zniszczenie lets Znacznik remove the marker.
                    movMan.aktualnaArmia.transform.position = movMan.pozycjaPoczatkowa;
                    movMan.aktualnaArmia.movementPoints += movMan.punktyNaPodroz;
                    movMan.aktualnaArmia.isMoving = false;
                    movMan.zniszczenie = true;

                }

                //timer badania
                for (int i = 0; i < wszystkieStolice[aktualnyGracz].badanie.Length; i++)
                {
                    if(wszystkieStolice[aktualnyGracz].badanie[i])
                    {
                        wszystkieStolice[aktualnyGracz].dzienBadania[i]++;
                    }
                }
                // Showing the start panel with the interface on stops another KoniecTury until the
                // player confirms it.
                gracze[aktualnyGracz].koniecTury = true;
                poczatekTury.gameObject.SetActive(true);

                movMan.interfejsOn = true;

                // With one player the index stays 0 and przekrec is true, so every confirmation
                // counts a new turn.
                if(liczbaGraczy < 2)
                {
                    przekrec = true;
                }
                else
                {
                    aktualnyGracz++;

                    // Example with two players: index 1 becomes 2, which is not below
                    // liczbaGraczy, so it wraps to 0 and the round is complete.
                    if (aktualnyGracz >= liczbaGraczy)
                    {
                        przekrec = true;
                        aktualnyGracz = 0;
                    }
                    else
                        przekrec = false;
                    movMan.aktualnaArmia = gracze[aktualnyGracz].armieGracza[0];
                    movMan.pozycjaPoczatkowa = gracze[aktualnyGracz].armieGracza[0].transform.position;
                    movMan.pozycjaCelu = gracze[aktualnyGracz].armieGracza[0].transform.position;
                    movMan.Kamera.gameObject.transform.position = new Vector3(movMan.aktualnaArmia.transform.position.x, movMan.aktualnaArmia.transform.position.y, -10);
                }
                    gracze[aktualnyGracz].zarzadzanie();

                for (int i = 0; i < gracze[aktualnyGracz].armieGracza.Length; i++)
                {
                    // If several armies qualify, rozdanie keeps only the last one's value.
                    if(gracze[aktualnyGracz].armieGracza[i].bezWytchnienia && gracze[aktualnyGracz].armieGracza[i].aktywnosc)
                        rozdanie = gracze[aktualnyGracz].armieGracza[i].rozdzieleniePunktow();
                    gracze[aktualnyGracz].armieGracza[i].przywrocPunkty();
                    gracze[aktualnyGracz].armieGracza[i].zwyciestwoDusze = false;
                    gracze[aktualnyGracz].armieGracza[i].zwyciestwoPrzebici = false;
                    gracze[aktualnyGracz].armieGracza[i].mnoznikDuszy = 1;
                    gracze[aktualnyGracz].armieGracza[i].snap = true;

                    // While the forest maxOutTimer is above zero, each army gets ekosystem * 2
                    // extra points (an ekosystem of 2 gives 4), added after przywrocPunkty in the
                    // same pass.
                    if (gracze[aktualnyGracz].drzewka.lasDrzewo[aktualnyGracz].maxOutTimer > 0)
                        gracze[aktualnyGracz].armieGracza[i].movementPoints += (gracze[aktualnyGracz].drzewka.lasDrzewo[aktualnyGracz].ekosystem * 2);
                }

                // This is a separate loop, so rozdanie reaches every army only after all of them
                // have been through przywrocPunkty and the value above is final.
                for (int i = 0; i < gracze[aktualnyGracz].armieGracza.Length; i++)
                {
                    gracze[aktualnyGracz].armieGracza[i].movementPoints += rozdanie;
                }


                for (int i = 0; i < gracze[aktualnyGracz].Budynki.Length; i++)
                {
                    if(gracze[aktualnyGracz].Budynki[i].aktywnyDlaGracza[aktualnyGracz])
                    {
                        gracze[aktualnyGracz].Budynki[i].snap = true;
                    }

                }

                for (int i = 0; i < gracze[aktualnyGracz].ekspansje.Length; i++)
                {
                    // ulepszono is cleared on every listed expansion, but snap is set only on
                    // those this player owns.
                    gracze[aktualnyGracz].ekspansje[i].ulepszono = false;
                    if(gracze[aktualnyGracz].ekspansje[i].numerPosiadacza == aktualnyGracz)
                    {
                        gracze[aktualnyGracz].ekspansje[i].snap = true;
                    }
                }

                for(int i = 0; i < wszystkieStolice.Length; i++)
                {
                    wszystkieStolice[i].jedenNaTure = false;
                    wszystkieStolice[i].snap = true;
                }

                przypomnienie = false;
                if(aktualnaTura == 1)
                {
                    tutorial = false;
                }
            }
            
            
        }

        if (udPrzy == 1)
        {
            muzyka.zmianaPlaylisty(4);
        }
        else
        {
            muzyka.zmianaPlaylisty(gracze[aktualnyGracz].sprawdzanieFrakcji() + 1);
        }
        
    }

    /// <summary>
    /// Confirms the start-of-turn panel. It counts the turn if a round completed, sets the army's
    /// move origin and gives control back. It then applies the player's market countdown, research
    /// payment, cost restore and deferred income.
    /// </summary>
    public void okPoczatek()
    {
        if(przekrec)
        {
            aktualnaTura++;
        }
        // Start and target are both set to the army's current position, so a KoniecTury before any
        // move measures no distance and rolls nothing back.
        movMan.pozycjaPoczatkowa = movMan.aktualnaArmia.gameObject.transform.position;
        movMan.target = movMan.pozycjaPoczatkowa;

        poczatekTury.gameObject.SetActive(false);

        movMan.interfejsOn = false;

        // licznikRynku counts down by one per confirmed turn and stops at zero.
        if (gracze[aktualnyGracz].stolicaGracza.licznikRynku > 0)
            gracze[aktualnyGracz].stolicaGracza.licznikRynku--;

        //postwpy dobierane przez badanie. Tak jak rynek jest to implementacja by ruch wzmacnił mechanikę opłat.
        if (gracze[aktualnyGracz].sprawdzanieFrakcji() == 0)
        {
            // Humans: while sluzbyKrolewskie is learned and obecneZadanie is below 5, the slider
            // value, truncated to int, is paid from gold into licznikPostepu, so 30.7 pays 30. If
            // gold can't cover it, the slider drops to 0 whatever the other two conditions are.
            if (gracze[aktualnyGracz].drzewka.ludzieDrzewo[aktualnyGracz].sluzbyKrolewskie > 0 && gracze[aktualnyGracz].drzewka.ludzieDrzewo[aktualnyGracz].obecneZadanie < 5
                && (int)gracze[aktualnyGracz].drzewka.ludzieDrzewo[aktualnyGracz].srodki.value <= gracze[aktualnyGracz].złoto)
            {
                gracze[aktualnyGracz].drzewka.ludzieDrzewo[aktualnyGracz].licznikPostepu += (int)gracze[aktualnyGracz].drzewka.ludzieDrzewo[aktualnyGracz].srodki.value;
                gracze[aktualnyGracz].złoto -= (int)gracze[aktualnyGracz].drzewka.ludzieDrzewo[aktualnyGracz].srodki.value;
            }
            else if ((int)gracze[aktualnyGracz].drzewka.ludzieDrzewo[aktualnyGracz].srodki.value > gracze[aktualnyGracz].złoto)
            {
                gracze[aktualnyGracz].drzewka.ludzieDrzewo[aktualnyGracz].srodki.value = 0;
            }
        }
        
        // Adds the per-unit cost reduction back to all three cost entries. The loop bound comes
        // from gracze[].typy but the loop indexes stolicaGracza.mojeTypy, so that array must be at
        // least as long.
        if(gracze[aktualnyGracz].stolicaGracza.odjetoKoszty == true)
        {
            for(int i = 0; i < gracze[aktualnyGracz].typy.typyJednostek.Length; i++)
            {
                gracze[aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[i].koszt[0] += gracze[aktualnyGracz].stolicaGracza.odjeteKoszty;
                gracze[aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[i].koszt[1] += gracze[aktualnyGracz].stolicaGracza.odjeteKoszty;
                gracze[aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[i].koszt[2] += gracze[aktualnyGracz].stolicaGracza.odjeteKoszty;
                // The flag is tested only before the loop, so clearing it here still lets every
                // type be restored.
                gracze[aktualnyGracz].stolicaGracza.odjetoKoszty = false;
            }
        }

        //Omija to losowanie na samym początku
        if (aktualnaTura == 1)
        {
            // losuj dalej
            gracze[aktualnyGracz].pierwszeLosowanie();
            // Runs at each player's first confirmation. Start leaves przekrec true, so the first
            // confirmation lifts the turn to 1, and later players in that round confirm while
            // przekrec is false and the turn is still 1.
            gracze[aktualnyGracz].sprawdzanieZaopatrzenia();
            gracze[aktualnyGracz].stolicaGracza.snap = true;

        }

        // Deferred gold, wood and iron are paid once, and the pending amounts are zeroed before
        // buildings are snapped.
        if (gracze[aktualnyGracz].oddajZasoby)
        {
            gracze[aktualnyGracz].złoto += gracze[aktualnyGracz].przyszleZłoto;
            gracze[aktualnyGracz].drewno += gracze[aktualnyGracz].przyszłeDrewno;
            gracze[aktualnyGracz].zelazo += gracze[aktualnyGracz].przyszłeZelazo;
            gracze[aktualnyGracz].oddajZasoby = false;
            gracze[aktualnyGracz].przyszleZłoto = gracze[aktualnyGracz].przyszłeDrewno = gracze[aktualnyGracz].przyszłeZelazo = 0;
            gracze[aktualnyGracz].snapBudynkow();
        }


        cele.ekranZwyciestwa.SetActive(false);

        if(aktualnaTura == 1)
        {
            gracze[aktualnyGracz].armieGracza[0].snap = true;
        }
    }

    public void przegrales()
    {
        victoryScreen.gameObject.SetActive(true);
        victorytext.text = "Przegrana :(";
        victoryScreen.GetComponent<Image>().color = przegrana;
    }

    /// <summary>
    /// In single player this shows the win screen and, in story mode, saves progress pointing at
    /// kolejnyRozdzial. With more players the score table is filled for each counted player, and
    /// the current player is marked the winner in the first two rows only.
    /// </summary>
    public void wygrałes()
    {
        if(liczbaGraczy < 2)
        {
            victoryScreen.gameObject.SetActive(true);
            victorytext.text = "Wygrana!!!";
            victoryScreen.GetComponent<Image>().color = wygrana;

            if (opowiesc)
            {
                zapisy.progress = true;
                zapisy.numerMapy = kolejnyRozdzial;
                zapisy.Save();
            }
        }
        else
        {
            scoreScreeeen.gameObject.SetActive(true);
            for (int i = 0; i < liczbaGraczy; i++)
            {
                nazwy[i].text = gracze[i].name;
                zasoby[i].text = sumyZasobow[i].ToString();
                jednostki[i].text = sumyJednostek[i].ToString();
                bitwy[i].text = wygraneBitwy[i].ToString();
                poziom[i].text = gracze[i].mojBohater.poziom.ToString();
            }

            if(aktualnyGracz == 0)
            {
                ktoWygral[0].text = "Wygrany";
                ktoWygral[0].color = new Color(0, 255, 0);
                ktoWygral[1].text = "Przegrany";
                ktoWygral[1].color = new Color(255, 0, 0);
            }
            else
            {
                ktoWygral[1].text = "Wygrany";
                ktoWygral[1].color = new Color(0, 255, 0);
                ktoWygral[0].text = "Przegrany";
                ktoWygral[0].color = new Color(255, 0, 0);
            }
        }

    }

    /// <summary>
    /// Planar distance that ignores z, so (0,0,5) to (3,4,0) gives 5.
    /// </summary>
    public float obliczanieOdleglosci(Vector3 start, Vector3 meta)
    {
        Vector3 dystans;
        dystans.x = start.x - meta.x;
        dystans.y = start.y - meta.y;
        dystans.z = 0;
        return dystans.magnitude;
    }

    /// <summary>
    /// One resource is drawn before the loop, so all ilosc repeats go to it: ilosc 3 with a roll of
    /// 0 gives 6 drewno, and a roll of 2 gives 3 jasnostal.
    /// </summary>
    public void losowyZasob(int ilosc)
    {
        int zasob = Random.Range(0, 4);
        for (int i = 0; i < ilosc; i++)
        {
            if (zasob == 0)
                gracze[aktualnyGracz].drewno += 2;
            else if (zasob == 1)
                gracze[aktualnyGracz].zelazo += 2;
            else if (zasob == 2)
                gracze[aktualnyGracz].jasnostal += 1;
            else if (zasob == 3)
                gracze[aktualnyGracz].krysztaly += 1;
        }

    }

    /// <summary>
    /// Returns to scene 0. The listed objects are destroyed, the UI is hidden and
    /// start.wystartowano is cleared, so the per-turn block in Update stops.
    /// </summary>
    public void okOk()
    {
        victoryScreen.gameObject.SetActive(false);

        for(int i = 0; i < doWylaczenia.Length; i++)
        {
            Destroy(doWylaczenia[i]);
        }
        Application.LoadLevel(0);
        for (int i = 0; i < movMan.UI.Length; i++)
        {
            movMan.UI[i].gameObject.SetActive(false);
        }
        start.wystartowano = false;
    }

    public void zamknijTutorial()
    {
        if(wprowadzenie.gameObject.activeSelf)
            wprowadzenie.gameObject.SetActive(false);
    }

}
