/*
 * Runs the start-screen menu. Buttons switch between layered panels, choose a mode by setting
 * jakieMisje to "Trening", "Opowiesc" or "Pojedynek", pick an entry through przyciskMisji and load
 * its scene with go. The state these methods share is jakieMisje, zaznaczonaMisja and zaznaczono.
 * A mode button resets the selection, przyciskMisji fills that mode's description panel and
 * records the index, and go loads the scene for that index in the current mode. Each path that
 * loads a scene also activates the doWłączenia objects and Rozpoczecie's go button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EkranStartowy : MonoBehaviour
{
    public Button graj;
    public Button quit;

    public Button opowiesc;
    public Button trening;
    public Button pojedynkek;

    public Button [] misjeTreningowe;
    public Button[] rozdziały;
    public Button[] pojedynek;

    public Button wrocTrening;
    public Button menuButton;
    public Button przyciskGo;

    public Button wrocGraj;

    public Button wrocOpowiesc;
    public Button goOpowiesc;

    public Button wrocPojedynek;
    public Button goPojedynek;

    public Text opisMisji;
    public Text[] celeMisji;
    public Text nazwaMisji;

    public GameObject pierwszaWarstwa;
    public GameObject drugaWarstwa;

    public GameObject wyborMisji;
    public GameObject wybórRozdziału;
    public GameObject wybórMapy;

    public Misja [] treningi;
    public Misja[] opowiescPierwsza;
    public Misja[] pojedynki;

    /// <summary>
    /// Index into treningi, opowiescPierwsza or pojedynki, depending on jakieMisje; it is
    /// meaningful only while zaznaczono is true.
    /// </summary>
    public int zaznaczonaMisja;
    public bool zaznaczono = false;
    public string jakieMisje;

    public DontDestroy[] doWłączenia;

    public KameraControl kamera;
    public MovementManager movMan;
    public Rozpoczecie start;
    public MusicManadzer muzyka;

    public GameObject Canvas;
    public GameObject Menu;

    public Text opisRozdzialu;
    public Text nazwaRozdzialu;
    public Text nazwaMapy;
    public Text opisMapy;

    public Drzewka drzewka;

    public GameObject speedRunLadderboard;
    public GameObject laaderboard;

    /// <summary>
    /// Set when training mission 0 is picked and not cleared anywhere here, so from then on the
    /// speedrun board shows whenever mission 0 is selected in training.
    /// </summary>
    private bool pierwszyRaz;

    public Rozpoczecie poczatek;

    public Dropdown[] wyborFrakcji;
    public GameObject[] wyboryKolorow;

    public Color[] colorGracza;

    public Slider[] red;
    public Slider[] green;
    public Slider[] blue;

    public Image[] showCase;

    public GameObject listaZmian;
    public Button zamknijPatch;
    public Button patchNoty;

    public Button tworcy;
    public Image credits;

    public Button tutorial;

    // Start is called before the first frame update
    void Start()
    {
        zamknijPatch.onClick.AddListener(patchaj);
        patchNoty.onClick.AddListener(patchaj);


        graj.onClick.AddListener(grajPrzycisk);

        wrocGraj.onClick.AddListener(wrocPrzyciskG);

        trening.onClick.AddListener(treningPrzycisk);

        wrocTrening.onClick.AddListener(wrocWybor);

        quit.onClick.AddListener(wyjsciePrzycisk);

        wrocOpowiesc.onClick.AddListener(wrocRozdzialy);

        opowiesc.onClick.AddListener(opowiescPrzycisk);

        menuButton.onClick.AddListener(opcje);

        pojedynkek.onClick.AddListener(wejsciePojedynek);

        // Each mission button calls przyciskMisji with its index, which is read against the
        // current mode's array. misjeTreningowe needs at least 3 buttons, rozdziały 5 and
        // pojedynek 1.
        misjeTreningowe[0].onClick.AddListener(() => { przyciskMisji(0); });
        misjeTreningowe[1].onClick.AddListener(() => { przyciskMisji(1); });
        misjeTreningowe[2].onClick.AddListener(() => { przyciskMisji(2); });

        przyciskGo.onClick.AddListener(go);

        rozdziały[0].onClick.AddListener(() => { przyciskMisji(0); });
        rozdziały[1].onClick.AddListener(() => { przyciskMisji(1); });
        rozdziały[2].onClick.AddListener(() => { przyciskMisji(2); });
        rozdziały[3].onClick.AddListener(() => { przyciskMisji(3); });
        rozdziały[4].onClick.AddListener(() => { przyciskMisji(4); });

        tutorial.onClick.AddListener(przyciskTutorial);

        pojedynek[0].onClick.AddListener(() => { przyciskMisji(0); });

        goPojedynek.onClick.AddListener(go);
        goOpowiesc.onClick.AddListener(go);

        wrocPojedynek.onClick.AddListener(powrótPojedynek);

        tworcy.onClick.AddListener(tworcyPrzycisk);

        for(int i = 0; i < celeMisji.Length; i++)
        {
            celeMisji[i].text = "";
        }

        opisMisji.text = "";

        nazwaMisji.text = "";

        // The first persistent object and every capital stay hidden on the menu; the scene-loading
        // paths turn doWłączenia back on.
        doWłączenia[0].gameObject.SetActive(false);

        for (int i = 0; i < movMan.manadzerTury.wszystkieStolice.Length; i++)
        {
            movMan.manadzerTury.wszystkieStolice[i].gameObject.SetActive(false);
        }

        muzyka.zmianaPlaylisty(0);
    }

    // Update is called once per frame
    void Update()
    {
        if(!poczatek)
        {
            poczatek = FindObjectOfType<Rozpoczecie>();
        }

        // Color pickers stay hidden unless a duel map with more than one player is selected.
        // Short-circuiting means pojedynki is indexed only in duel mode with a selection.
        // wyboryKolorow needs at least as many entries as wyborFrakcji.
        if (jakieMisje != "Pojedynek" || !zaznaczono || pojedynki[zaznaczonaMisja].liczbaGraczy <= 1)
        {
            for (int i = 0; i < wyborFrakcji.Length; i++)
            {
                wyboryKolorow[i].gameObject.SetActive(false);
            }
        }

        if(jakieMisje == "Trening" && zaznaczonaMisja == 0 && pierwszyRaz)
        {
            speedRunLadderboard.gameObject.SetActive(true);
        }
        else
        {
            speedRunLadderboard.gameObject.SetActive(false);
        }
        if (jakieMisje == "Trening" && zaznaczonaMisja == 1)
        {
            laaderboard.gameObject.SetActive(true);
        }
        else
        {
            laaderboard.gameObject.SetActive(false);
        }

        // Holding A and M together loads build scene 6 and activates doWłączenia. start.go is
        // activated inside the loop, so only when doWłączenia is not empty. LoadScene completes on
        // the next frame, so these SetActive calls still run in this frame.
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.M))
        {
            Debug.Log("Oh captain my captain!");
            SceneManager.LoadScene(6);
            for (int i = 0; i < doWłączenia.Length; i++)
            {
                doWłączenia[i].gameObject.SetActive(true);
                start.go.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Ignored while the options Menu is open; quitting is guarded the same way.
    /// </summary>
    public void grajPrzycisk()
    {
        if(!Menu.gameObject.activeSelf)
        {
            pierwszaWarstwa.gameObject.SetActive(false);
            drugaWarstwa.gameObject.SetActive(true);
        }
    }
    public void wrocPrzyciskG()
    {
        pierwszaWarstwa.gameObject.SetActive(true);
        drugaWarstwa.gameObject.SetActive(false);
    }

    public void treningPrzycisk()
    {
        drugaWarstwa.gameObject.SetActive(false);
        wyborMisji.gameObject.SetActive(true);
        // Each mode button sets jakieMisje and resets zaznaczono, so go cannot use an index picked
        // in another mode.
        jakieMisje = "Trening";
        zaznaczono = false;
    }

    public void opowiescPrzycisk()
    {
        drugaWarstwa.gameObject.SetActive(false);
        wybórRozdziału.gameObject.SetActive(true);
        jakieMisje = "Opowiesc";
        zaznaczono = false;
    }

    public void wejsciePojedynek()
    {
        drugaWarstwa.gameObject.SetActive(false);
        wybórMapy.gameObject.SetActive(true);
        jakieMisje = "Pojedynek";
        zaznaczono = false;
    }

    public void powrótPojedynek()
    {
        drugaWarstwa.gameObject.SetActive(true);
        wybórMapy.gameObject.SetActive(false);
    }

    public void wrocRozdzialy()
    {
        drugaWarstwa.gameObject.SetActive(true);
        wybórRozdziału.gameObject.SetActive(false);
    }

    public void wrocWybor()
    {
        drugaWarstwa.gameObject.SetActive(true);
        wyborMisji.gameObject.SetActive(false);
    }

    public void wyjsciePrzycisk()
    {
        if(!Menu.gameObject.activeSelf)
        {
            Application.Quit();
        }
    }

    public void opcje()
    {
        Canvas.gameObject.SetActive(true);
        Menu.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the current mode's panel for the clicked index and records it. A jakieMisje value that
    /// matches none of the three modes does nothing.
    /// </summary>
    public void przyciskMisji(int numer)
    {
        if(jakieMisje == "Trening")
        {
            opisMisji.text = treningi[numer].opis;

            nazwaMisji.text = treningi[numer].gameObject.name;

            // Goals fill the first slots and the rest are blanked: with 5 slots and 3 goals, slots
            // 0–2 get text and slots 3–4 are cleared. A mission may have no more goals than
            // celeMisji has slots.
            for (int i = 0; i < treningi[numer].cele.Length; i++)
            {
                celeMisji[i].text = treningi[numer].cele[i];
            }
            for (int i = treningi[numer].cele.Length; i < celeMisji.Length; i++)
            {
                celeMisji[i].text = "";
            }

            zaznaczonaMisja = numer;
            if(numer == 0)
            {
                pierwszyRaz = true;
            }
            zaznaczono = true;
        }
        if(jakieMisje == "Opowiesc")
        {
            opisRozdzialu.text = opowiescPierwsza[numer].opis;

            nazwaRozdzialu.text = opowiescPierwsza[numer].gameObject.name;

            zaznaczonaMisja = numer;
            zaznaczono = true;

            // Story mode sets the turn manager's opowiesc and clears tutorial; duel mode below
            // only clears tutorial.
            movMan.manadzerTury.tutorial = false;
            movMan.manadzerTury.opowiesc = true;
        }
        if (jakieMisje == "Pojedynek")
        {
            opisMapy.text = pojedynki[numer].opis;

            nazwaMapy.text = pojedynki[numer].gameObject.name;

            zaznaczonaMisja = numer;
            zaznaczono = true;
            movMan.manadzerTury.tutorial = false;
        }
    }

    public void go()
    {
        if (!zaznaczono) return; // no mission chosen in this mode: its index is another mode's
        if (jakieMisje == "Trening")
        {
            // Training scenes are loaded by name, taken from the Misja object's own name; story
            // and duel scenes are loaded by the build index numerSceny.
            SceneManager.LoadScene(treningi[zaznaczonaMisja].gameObject.name);
            for (int i = 0; i < doWłączenia.Length; i++)
            {
                doWłączenia[i].gameObject.SetActive(true);
                start.go.gameObject.SetActive(true);
            }
        }
        if (jakieMisje == "Opowiesc")
        {
            start.manadzerTury.opowiesc = true;
            SceneManager.LoadScene(opowiescPierwsza[zaznaczonaMisja].numerSceny);
            for (int i = 0; i < doWłączenia.Length; i++)
            {
                doWłączenia[i].gameObject.SetActive(true);
                start.go.gameObject.SetActive(true);
            }
        }
        if(jakieMisje == "Pojedynek")
        {
            SceneManager.LoadScene(pojedynki[zaznaczonaMisja].numerSceny);
            for (int i = 0; i < doWłączenia.Length; i++)
            {
                doWłączenia[i].gameObject.SetActive(true);
                start.go.gameObject.SetActive(true);
            }
        }

        // The three drzewka objects are hidden after any go call that passes the selection check,
        // whatever the mode.
        drzewka.ludzie.gameObject.SetActive(false);
        drzewka.mroczni.gameObject.SetActive(false);
        drzewka.las.gameObject.SetActive(false);
    }

    public void przyciskTutorial()
    {
        // Loads build scene 8 directly, without needing a mode or a selection.
        SceneManager.LoadScene(8);
        for (int i = 0; i < doWłączenia.Length; i++)
        {
            doWłączenia[i].gameObject.SetActive(true);
            start.go.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Both patchNoty and zamknijPatch are wired here, so either button opens or closes the change
    /// list.
    /// </summary>
    public void patchaj()
    {
        if (listaZmian.activeSelf)
        {
            listaZmian.gameObject.SetActive(false);
        }
        else
        {
            listaZmian.gameObject.SetActive(true);
        }
    }

    public void tworcyPrzycisk()
    {
        if(credits.gameObject.activeSelf)
        {
            credits.gameObject.SetActive(false);
        }
        else
        {
            credits.gameObject.SetActive(true);
        }
    }
}
