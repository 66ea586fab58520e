/*
 * Drives the strategy-map view for the current player. Each frame it moves the selected army
 * toward target, with the camera following it. Number keys, Q, Tab and on-screen buttons select
 * armies, the capital, owned expansions or the chat. Before any selection, an unfinished move is
 * undone: the army goes back to pozycjaPoczatkowa and punktyNaPodroz is refunded. The camera is
 * then centred on the chosen object at z -10. rozpoczecieMapy must run first, because it binds the
 * first army, builds the grid tiles and finds the camera; an encounter panel then ends in either
 * wyjdzZeSpotkania or walczyc.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
public class MovementManager : MonoBehaviour
{
    public Menu menu;
    public Armia[] armieGracza;
    public Armia aktualnaArmia;
    //Lokalizacja
    public Vector3 target;
    /// <summary>
    /// Where the current trip started; every move-cancel path puts the army back here.
    /// </summary>
    public Vector3 pozycjaPoczatkowa;
    /// <summary>
    /// Movement points spent on the current trip, added back to the army when the trip is
    /// cancelled.
    /// </summary>
    public float punktyNaPodroz;
    public float speed;
    /// <summary>
    /// Scales speed, so the per-frame step is deltaTime × speed × mnoznikSpeedu; e.g. 0.02 × 5 × 2
    /// moves 0.2 units.
    /// </summary>
    public float mnoznikSpeedu;
    public GameObject znacznik;
    /// <summary>
    /// While true, Update snaps aktualnaArmia to pozycjaCelu every frame; each move-cancel path
    /// sets it.
    /// </summary>
    public bool zniszczenie;
    public GameObject Kamera;
    public GameObject kratka;
    public GameObject minPunkt;
    public GameObject maxPunkt;
    /// <summary>
    /// Map bounds copied from minPunkt and maxPunkt in rozpoczecieMapy; min is shifted by half a
    /// cell so tiles land on cell centres.
    /// </summary>
    Vector3 min;
    Vector3 max;
    Vector3 AktualnaKratka;
    /// <summary>
    /// True while any panel in interfejs is open; then the army does not move and the capital panel
    /// will not open.
    /// </summary>
    public bool interfejsOn;
    public GameObject[] interfejs;
    public Vector3 pozycjaCelu;
    public GameObject[] UI;
    public GameObject UIwalki;
    public Button wlaczanie;
    public GameObject czat;
    
    
    public MgłaWojny fog;
    public TurnAndGame manadzerTury;
    //szybkie przyciski armii
    public Button[] goracePrzyciski;
    public Button homeKey;
    public Text[] wielkosc;
    public Image[] kolor;
    public Sprite aktywna;
    public Sprite spanko;
    //Interfejs od ekspansji
    public Button kolejnyBudynek;
    public Button poprzedniBudynek;
    public Button budynek;
    /// <summary>
    /// Index into the current player's ekspansje, used by the building buttons.
    /// </summary>
    public int obecnyBudynek;
    public Sprite zbudowano;
    public Sprite nieZbudowano;
    //Interfejs od armii
    public GameObject statusArmii;
    public Image[] portretyArmii;
    public Text[] przedziałyArmii;
    //Interfejs od spotkania
    public GameObject panelSpotkania;
    public Image[] armiaAtakujaca;
    public Image[] armiaBroniaca;
    public Text[] liczebnikAtak;
    public Text[] liczebnikObrona;
    public Button anuluj;
    public Button doBoju;
    public Armia atakArmia;
    public Armia bronaArmia;
    public PrzyciskDoBoju goButton;
    public bool pVp;
    /// <summary>
    /// When true, Update skips both army movement and the number-key shortcuts.
    /// </summary>
    public bool free;
    /// <summary>
    /// Tab jumps to the capital only while this is true and no battle is running.
    /// </summary>
    public bool noBuild;
    
    public Camera faktycznaKamera;
    public KameraControl kameraKontroller;
    public MusicManadzer muzyka;
    private void Start()
    {
        // Each button captures its own fixed index, so goracePrzyciski needs at least six entries.
        goracePrzyciski[0].onClick.AddListener(delegate{przyciskArmii(0);});
        goracePrzyciski[1].onClick.AddListener(delegate{przyciskArmii(1);});
        goracePrzyciski[2].onClick.AddListener(delegate{przyciskArmii(2);});
        goracePrzyciski[3].onClick.AddListener(delegate{przyciskArmii(3);});
        goracePrzyciski[4].onClick.AddListener(delegate{przyciskArmii(4);});
        goracePrzyciski[5].onClick.AddListener(delegate{przyciskArmii(5);});
        homeKey.onClick.AddListener(przyciskStolica);
        poprzedniBudynek.onClick.AddListener(poprzedniB);
        kolejnyBudynek.onClick.AddListener(kolejnyB);
        budynek.onClick.AddListener(Budynek);
        anuluj.onClick.AddListener(wyjdzZeSpotkania);
        doBoju.onClick.AddListener(walczyc);
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up again each frame until a MusicManadzer exists in the scene.
        if(!muzyka){
            muzyka = FindObjectOfType<MusicManadzer>();
        }
        fog.punktMin = minPunkt;
        fog.punktMax = maxPunkt;
        // This pass only ever sets interfejsOn; it is cleared by ujawnienieInterfejsów, which
        // recomputes it, or by closing the chat.
        for (int i = 0; i < interfejs.Length; i++)
        {
            if (interfejs[i].activeSelf)
            {
                interfejsOn = true;
            }

        }
        if ((aktualnaArmia) && (free == false))
        {
            // Movement waits while any panel is open or the army is inactive; MoveTowards never
            // overshoots, so the army stops exactly on target.
            if (aktualnaArmia.isMoving && !interfejsOn && aktualnaArmia.aktywnosc)
            {
                aktualnaArmia.transform.position = Vector3.MoveTowards(aktualnaArmia.transform.position, target, Time.deltaTime * speed * mnoznikSpeedu);
                Kamera.gameObject.transform.position = new Vector3(aktualnaArmia.transform.position.x, aktualnaArmia.transform.position.y, -10);
            }
            // The keys check activity in this component's armieGracza, while the button visuals
            // below read the current player's armies; switching is refused mid-move and during
            // battle.
            if (Input.GetKeyDown(KeyCode.Alpha1) && !aktualnaArmia.isMoving && armieGracza[0].aktywnosc && manadzerTury.walka == false)
            {
                przyciskArmii(0);
            }
            if (Input.GetKeyDown(KeyCode.Alpha2) && !aktualnaArmia.isMoving && armieGracza[1].aktywnosc && manadzerTury.walka == false)
            {
                przyciskArmii(1);
            }
            if (Input.GetKeyDown(KeyCode.Alpha3) && !aktualnaArmia.isMoving && armieGracza[2].aktywnosc && manadzerTury.walka == false)
            {
                przyciskArmii(2);
            }
            if (Input.GetKeyDown(KeyCode.Alpha4) && !aktualnaArmia.isMoving && armieGracza[3].aktywnosc && manadzerTury.walka == false)
            {
                przyciskArmii(3);
            }
            if (Input.GetKeyDown(KeyCode.Alpha5) && !aktualnaArmia.isMoving && armieGracza[4].aktywnosc && manadzerTury.walka == false)
            {
                przyciskArmii(4);
            }
            if (Input.GetKeyDown(KeyCode.Alpha6) && !aktualnaArmia.isMoving && armieGracza[5].aktywnosc && manadzerTury.walka == false)
            {
                przyciskArmii(5);
            }
        }
        // Keeps a cancelled army pinned to pozycjaCelu for as long as the flag stays set.
        if (zniszczenie)
        {
            aktualnaArmia.gameObject.transform.position = pozycjaCelu;
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            wlaczenie();
        }
        if (manadzerTury.walka == false && Input.GetKeyDown(KeyCode.Tab) && noBuild == true)
        {
            przyciskStolica();
        }
        
        // When aktualnyGracz is not below liczbaGraczy, no player is indexed and the buttons keep
        // their last look.
        if (manadzerTury.aktualnyGracz < manadzerTury.liczbaGraczy)
        {
            for (int i = 0; i < armieGracza.Length; i++)
            {
                // Active armies show the active sprite, their size and the player's colour;
                // inactive ones show the sleeping sprite with the size label hidden.
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].aktywnosc)
                {
                    goracePrzyciski[i].image.sprite = aktywna;
                    wielkosc[i].gameObject.SetActive(true);
                    wielkosc[i].text = "" + manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].wielkosc();
                    kolor[i].color = manadzerTury.gracze[manadzerTury.aktualnyGracz].kolorGracza;
                }
                else
                {
                    goracePrzyciski[i].image.sprite = spanko;
                    wielkosc[i].gameObject.SetActive(false);
                }

            }
        }
        // The building-jump button is shown only while the current player owns at least one
        // expansion.
        if(sprawdzanie()==true){
            budynek.gameObject.SetActive(true);

        }else{
            budynek.gameObject.SetActive(false);
        }

        if (manadzerTury.aktualnyGracz < manadzerTury.liczbaGraczy)
        {
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.jedenNaTure == true)
            {
                homeKey.image.sprite = zbudowano;
            }
            else
            {
                homeKey.image.sprite = nieZbudowano;
            }
        }
    }

    /// <summary>
    /// Recomputes interfejsOn from scratch: false unless some panel in interfejs is active right
    /// now.
    /// </summary>
    public void ujawnienieInterfejsów()
    {
        interfejsOn = false;
        for (int i = 0; i < interfejs.Length; i++)
        {
            if (interfejs[i].activeSelf)
            {
                interfejsOn = true;
            }

        }
    }

    /// <summary>
    /// Toggles the chat; opening it focuses its InputField, so the chat object must carry one, and
    /// closing it clears interfejsOn.
    /// </summary>
    public void wlaczenie()
    {
        if (czat.gameObject.activeSelf)
        {
            czat.gameObject.SetActive(false);
            interfejsOn = false;
        }
        else
        {
            czat.gameObject.SetActive(true);
            czat.GetComponent<InputField>().Select();
        }
    }

    /// <summary>
    /// Selects player 0's first army as the current one, records the map bounds, spawns the grid
    /// tiles and hooks the chat button.
    /// </summary>
    public void rozpoczecieMapy()
    {
        fog = FindObjectOfType<MgłaWojny>();
        target = manadzerTury.gracze[0].armieGracza[0].transform.position;
        aktualnaArmia = manadzerTury.gracze[0].armieGracza[0];
        pozycjaPoczatkowa = target;
        pozycjaCelu = target;
        min = minPunkt.transform.position;
        max = maxPunkt.transform.position;
        min = new Vector3(min.x+0.5f, min.y+0.5f, min.z);
        // Loop counts round the float spans up; e.g. min (0,0) and max (3,2) give min (0.5,0.5),
        // rows i = 0,1 for a span of 1.5 and columns j = 0,1,2 for 2.5, so six tiles from x
        // 0.5..2.5, y 0.5..1.5.
        for(int i=0; i<(max.y-min.y); i++){
            for(int j=0; j<(max.x-min.x); j++){
                AktualnaKratka = new Vector3(min.x+j, min.y+i, 0);
            Instantiate(kratka, AktualnaKratka, Quaternion.Euler(Vector3.zero));
            }
        }
        
        
        wlaczanie.onClick.AddListener(wlaczenie);
        Kamera = FindObjectOfType<KameraControl>().gameObject;
    }


    /// <summary>
    /// Makes army numer of the current player the selected one: only it keeps obecnie set, and
    /// target, start and cel all collapse onto its position so it stands still until given a new
    /// target.
    /// </summary>
    public void przyciskArmii(int numer)
    {
        // Undoes an unfinished trip: position and points return to the start, and zniszczenie
        // makes Update hold the army at pozycjaCelu.
        if (aktualnaArmia.isMoving)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        aktualnaArmia = manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[numer];
        for (int f = 0; f < manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length; f++)
        {

            manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[f].obecnie = false;

        }
        manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[numer].obecnie = true;
        Kamera.gameObject.transform.position = new Vector3(aktualnaArmia.transform.position.x, aktualnaArmia.transform.position.y, -10);
        target = manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[numer].transform.position;
        pozycjaPoczatkowa = target;
        pozycjaCelu = target;
    }
    /// <summary>
    /// The capital panel opens only when it is closed, no other panel is open and the capital
    /// belongs to the current player; the camera moves to the capital in every case.
    /// </summary>
    public void przyciskStolica()
    {
        if (aktualnaArmia.isMoving)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.PanelStolicy.gameObject.activeSelf == false && !interfejsOn && manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.numerGracza == manadzerTury.aktualnyGracz)
        {
            manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.PanelStolicy.SetActive(true);
            // Marks the panel open through manadzerTury.movMan, so that component's interfejsOn is
            // the one that changes.
            manadzerTury.movMan.interfejsOn = true;
        }
        Kamera.gameObject.transform.position = new Vector3(manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.transform.position.x, manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.transform.position.y, -10);
    }
    /// <summary>
    /// Steps obecnyBudynek backwards with wrap-around (0 in a list of 4 becomes 3) until it reaches
    /// an owned expansion; if the player owns none, sprawdzanie is false and the loop stops after
    /// one step.
    /// </summary>
    public void poprzedniB()
    {
        if (aktualnaArmia.isMoving)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        do
        {
            obecnyBudynek = obecnyBudynek - 1;
            if (obecnyBudynek < 0)
            {
                obecnyBudynek = manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje.Length - 1;
            }
        } while (sprawdzanie() && manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje[obecnyBudynek].numerPosiadacza != manadzerTury.gracze[manadzerTury.aktualnyGracz].numerGracza);
    }
    /// <summary>
    /// Same search as poprzedniB but forward; the last index wraps to 0.
    /// </summary>
    public void kolejnyB()
    {
        if (aktualnaArmia.isMoving)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        do
        {
            obecnyBudynek = obecnyBudynek + 1;
            if (obecnyBudynek >= manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje.Length)
            {
                obecnyBudynek = 0;
            }
        } while (sprawdzanie() && manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje[obecnyBudynek].numerPosiadacza != manadzerTury.gracze[manadzerTury.aktualnyGracz].numerGracza);

    }
    /// <summary>
    /// Centres the camera on the expansion at obecnyBudynek, after cancelling any unfinished move.
    /// </summary>
    public void Budynek()
    {
        if (aktualnaArmia.isMoving)
        {
            aktualnaArmia.transform.position = pozycjaPoczatkowa;
            aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
            aktualnaArmia.isMoving = false;
            zniszczenie = true;
        }
        Kamera.gameObject.transform.position = new Vector3(manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje[obecnyBudynek].gameObject.transform.position.x, manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje[obecnyBudynek].gameObject.transform.position.y, -10);
    }
    /// <summary>
    /// True when any of the current player's expansions has numerPosiadacza equal to the player's
    /// number; false when aktualnyGracz is out of range or the list is empty.
    /// </summary>
    public bool sprawdzanie()
    {
        bool sprawdzenie=false;
        if(manadzerTury.aktualnyGracz<manadzerTury.liczbaGraczy){
        for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje.Length; i++)
        {
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje[i].numerPosiadacza == manadzerTury.gracze[manadzerTury.aktualnyGracz].numerGracza)
            {
                sprawdzenie = true;
            }

        }
        }
        return sprawdzenie;
    }

    /// <summary>
    /// Turns a count into a band of three: 5 fails i = 3 and passes i = 6, giving "4 - 6"; 1..3 and
    /// negatives give "1 - 3", 0 gives "No Info", and values above 99 keep the initial text.
    /// </summary>
    public string przedziałyLiczbowe(int liczba)
    {
        string przedzial="Lol";
        for (int i = 3; i < 100; i = i + 3)
        {
            if (liczba <= i)
            {
                przedzial = (i - 3 + 1) + " - " + i;
                
                break;
            }

        }
        if(liczba==0){
            przedzial = "No Info";
        }
        return przedzial;
    }

    /// <summary>
    /// Closes the encounter without fighting; in a player-versus-player encounter with a Znacznik
    /// still in the scene the approaching army is sent back and refunded, and the pending armies
    /// are cleared either way.
    /// </summary>
    public void wyjdzZeSpotkania(){
        panelSpotkania.gameObject.SetActive(false);
        ujawnienieInterfejsów();
        if(pVp && FindObjectOfType<Znacznik>()){
        aktualnaArmia.transform.position = pozycjaPoczatkowa;
        aktualnaArmia.movementPoints = aktualnaArmia.movementPoints + punktyNaPodroz;
        aktualnaArmia.isMoving = false;
        zniszczenie = true;
        }
        pVp = false;
        atakArmia=null;
        bronaArmia=null;
    }
    /// <summary>
    /// Acts only on a pending player-versus-player encounter: copies units slot by slot into the
    /// battle button, which needs bronaArmia to have at least as many units as atakArmia, then arms
    /// it with a 0.5 countdown.
    /// </summary>
    public void walczyc(){
        if(pVp==true){
            for(int i=0; i<atakArmia.jednostki.Length; i++){
                goButton.stronaBroniaca[i] = bronaArmia.jednostki[i];
                goButton.stronaAtakujaca[i] = atakArmia.jednostki[i];
            }
            manadzerTury.manadzerWalki.atakuje = atakArmia.gameObject;
            manadzerTury.manadzerWalki.bruni = bronaArmia.gameObject;
            goButton.go = true;
            goButton.licznik=0.5f;
            manadzerTury.manadzerWalki.miejsceZaczecia.transform.position = gameObject.transform.position;
            pVp=false;
            manadzerTury.manadzerWalki.pvp=true;
            // If the defender is the army in its own capital's zone, szach becomes its player
            // number plus one (player 0 gives 1); otherwise the attacker is checked the same way,
            // and with no match szach is left as it was.
            if(bronaArmia == manadzerTury.wszystkieStolice[bronaArmia.numerGracza].strefa.armiaWStrefie){
                manadzerTury.manadzerWalki.szach = bronaArmia.numerGracza + 1;
            }else if(atakArmia == manadzerTury.wszystkieStolice[atakArmia.numerGracza].strefa.armiaWStrefie){
                manadzerTury.manadzerWalki.szach = atakArmia.numerGracza + 1;
            }
        }
    }

    /// <summary>
    /// Appends co to manadzerTury.movMan.interfejs so Update treats it as a blocking panel; old
    /// entries come from this component's array, e.g. three panels grow to four with co at index 3.
    /// </summary>
    public void dodajUI(GameObject co){
        GameObject[] pomocnik = interfejs;
        manadzerTury.movMan.interfejs = new GameObject[manadzerTury.movMan.interfejs.Length+1];
        for(int i=0; i<(manadzerTury.movMan.interfejs.Length-1);i++){
            manadzerTury.movMan.interfejs[i] = pomocnik[i];
        }
        manadzerTury.movMan.interfejs[(manadzerTury.movMan.interfejs.Length-1)] = co;
    }
}
