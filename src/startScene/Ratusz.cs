/*
 * Runs one capturable village on the map: it tracks whether an interacting collider is in range,
 * lets the current player take the village once its guard is dead, and drives a shared build panel
 * that fills four house slots with gold, supply or resource buildings. Every instance copies the
 * same panel widgets from the single SzkieletEkspansja in Start and adds its own listeners to the
 * same buttons, so one click reaches every village's handler. A handler acts only on the instance
 * whose obsługiwany field points at itself, which klikniecie arranges by pointing each entry of
 * the current player's ekspansje at the clicked village. Each frame Update turns the slot tag
 * strings into visible houses and symbols, repaints the shared panel for the served village and
 * grants the one-time trade network bonus. Tutorial hints on hover are chosen by a counter that
 * klikniecie raises.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class Ratusz : MonoBehaviour
{
    /// <summary>
    /// Filled in by Update through FindObjectOfType when left unassigned, so methods that use it
    /// before the first Update need it set in the scene.
    /// </summary>
    public TurnAndGame manadzerTury;
    public MovementManager movMan;
    public Button exitButton;
    /// <summary>
    /// Index handed to the player's Ekspansja call when this village is captured.
    /// </summary>
    public int numerUgracza;
    /// <summary>
    /// Index of the owning player, compared with aktualnyGracz to decide whether the build panel
    /// may open and whether the trade network bonus applies; this class does not assign it after
    /// Start.
    /// </summary>
    public int numerPosiadacza;
    /// <summary>
    /// Set and cleared by 2D trigger events from colliders tagged "Interakcja"; capturing in
    /// klikniecie requires it to be true.
    /// </summary>
    public bool wZasiegu;
    public GameObject ramka;
    public GameObject DomekJeden;
    public GameObject zlotoSymbolJeden;
    public GameObject zaopatrzenieSymbolJeden;
    public GameObject zasobySymbolJeden;
    public GameObject zlotoSymbolDwa;
    public GameObject zaopatrzenieSymbolDwa;
    public GameObject zasobySymbolDwa;
    public GameObject zlotoSymbolTrzy;
    public GameObject zaopatrzenieSymbolTrzy;
    public GameObject zasobySymbolTrzy;
    public GameObject zlotoSymbolCztery;
    public GameObject zaopatrzenieSymbolCztery;
    public GameObject zasobySymbolCztery;
    public GameObject DomekDwa;
    public GameObject DomekTrzy;
    public GameObject DomekCztery;
    public GameObject panelBudowy;
    public Button zlotoPoziomJeden;
    public Button zaopatrzeniePoziomJeden;
    public Button zasobyPoziomJeden;
    /// <summary>
    /// Slot one state: "Brak" means empty, otherwise "Zloto", "Zaopatrzenie" or "Zasoby"; Update
    /// reads it every frame to pick the house and symbol to show.
    /// </summary>
    public string jedenTag;
    /// <summary>
    /// Remembers that slot one already raised the human tendencja, so changing the slot's building
    /// later does not raise it again.
    /// </summary>
    public bool tendencjaJeden;
    public Button zaopatrzeniePoziomDwa;
    public Button zasobyPoziomDwa;
    public Button zlotoPoziomDwa;
    public string dwaTag;
    public bool tendencjaDwa;
    public Button zasobyPoziomTrzy;
    public Button zlotoPoziomTrzy;
    public Button zaopatrzeniePoziomTrzy;
    public string trzyTag;
    public bool tendencjaTrzy;
    public Button zlotoPoziomCztery;
    public Button zaopatrzeniePoziomCztery;
    public Button zasobyPoziomCztery;
    public string czteryTag;
    public bool tendencjaCztery;
    private int kolor;
    /// <summary>
    /// Set by any successful build in any slot, after which every build handler refuses further
    /// builds; nothing in this class sets it back to false.
    /// </summary>
    public bool ulepszono;
    /// <summary>
    /// The guard whose zyje flag must be false before klikniecie lets the village be captured.
    /// </summary>
    public NeutralArmii mojStraznik;
    /// <summary>
    /// The village the shared panel currently serves; handlers build only when it equals this
    /// instance, and Update repaints the panel only when it is not null.
    /// </summary>
    public Ratusz obsługiwany;
    public SzkieletEkspansja szkielet;
    /// <summary>
    /// Makes the trade network bonus in Update a one-time grant per village.
    /// </summary>
    public bool siecHandlowa;
    /// <summary>
    /// Makes the human resettlement bonus in klikniecie a one-time grant per village.
    /// </summary>
    public bool przesiedlono;
    /// <summary>
    /// Makes the Mroczni recruit bonus in klikniecie a one-time grant per village.
    /// </summary>
    public bool przeduszono;
    /// <summary>
    /// While true, Update cycles the wizja object until it is active and klikniecie skips all its
    /// panel and capture work.
    /// </summary>
    public bool snap;
    public Wizja wizja;

    /// <summary>
    /// Four shared images, one per slot, tinted by Update to show which of the served village's
    /// slots are built.
    /// </summary>
    public Image[] zbudowany;
    /// <summary>
    /// Shared cost labels, all rewritten each frame by Update with the current player's upgrade
    /// cost.
    /// </summary>
    public Text[] koszt;

    public string tekst;
    public string tekst2;
    // Start is called before the first frame update
    void Start()
    {
        //reset
        szkielet = GameObject.FindObjectOfType<SzkieletEkspansja>();
        // All panel widgets come from the single SzkieletEkspansja found above, so every village
        // shares the same objects and any state set on them by one village is seen by the others.
        panelBudowy = szkielet.panelBudowy;
        zlotoPoziomJeden = szkielet.zlotoPoziomJeden;
        zaopatrzeniePoziomJeden = szkielet.zaopatrzeniePoziomJeden;
        zasobyPoziomJeden = szkielet.zasobyPoziomJeden;
        zaopatrzeniePoziomDwa = szkielet.zaopatrzeniePoziomDwa;
        zasobyPoziomDwa = szkielet.zasobyPoziomDwa;
        zlotoPoziomDwa = szkielet.zlotoPoziomDwa;
        zasobyPoziomTrzy = szkielet.zasobyPoziomTrzy;
        zlotoPoziomTrzy = szkielet.zlotoPoziomTrzy;
        zaopatrzeniePoziomTrzy = szkielet.zaopatrzeniePoziomTrzy;
        zlotoPoziomCztery = szkielet.zlotoPoziomCztery;
        zaopatrzeniePoziomCztery = szkielet.zaopatrzeniePoziomCztery;
        zasobyPoziomCztery = szkielet.zasobyPoziomCztery;
        zbudowany = szkielet.zbudowano;
        koszt = szkielet.koszt;
        //exit
        exitButton = szkielet.wyjscie;
        //listeners
        numerPosiadacza = 99;

         // All four slots start empty; Update hides every house and symbol until a build handler
         // writes a tag.
         jedenTag = "Brak";
         dwaTag = "Brak";
         trzyTag = "Brak";
         czteryTag = "Brak";
        // Each village adds its own listeners to the shared buttons, so one click calls these
        // methods on every village; the obsługiwany check inside each handler limits the effect to
        // the served one.
        exitButton.onClick.AddListener(exitPanelBudowy);
        zlotoPoziomJeden.onClick.AddListener(zlotoJeden);
        zasobyPoziomJeden.onClick.AddListener(zasobyJeden);
        zaopatrzeniePoziomJeden.onClick.AddListener(zaopatrzenieJeden);
        zlotoPoziomDwa.onClick.AddListener(zlotoDwa);
        zasobyPoziomDwa.onClick.AddListener(zasobyDwa);
        zaopatrzeniePoziomDwa.onClick.AddListener(zaopatrzenieDwa);
        zlotoPoziomTrzy.onClick.AddListener(zlotoTrzy);
        zasobyPoziomTrzy.onClick.AddListener(zasobyTrzy);
        zaopatrzeniePoziomTrzy.onClick.AddListener(zaopatrzenieTrzy);
        zlotoPoziomCztery.onClick.AddListener(zlotoCztery);
        zasobyPoziomCztery.onClick.AddListener(zasobyCztery);
        zaopatrzeniePoziomCztery.onClick.AddListener(zaopatrzenieCztery);
        // The vision object starts hidden; it is shown again only through the snap cycle in
        // Update.
        wizja.gameObject.SetActive(false);

        // Tutorial hint texts for this village, chosen in OnMouseEnter by the hint counter: the
        // first before the first click, the second after it.
        tekst = "To jest wioska, którą jak zdobędziesz to stanie się częścią Twojego królestwa";
        tekst2 = "Teraz możesz ją rozbudowywać aby dawała Tobie zasoby, których potrzebujesz";
    }

    // Update is called once per frame
    void Update()
    {
        //proste wywołanie obrazu ratusza
        if (snap)
        {
            // A set snap takes two frames when wizja is active: this frame hides it with snap
            // still true, the next frame finds it hidden, shows it and clears snap; if it starts
            // hidden it is shown at once.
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
        // Each slot is mapped to visuals the same way: any tag other than "Brak" shows the house,
        // and exactly one of the three symbols matches the tag, so "Zasoby" shows the house plus
        // only the resource symbol.
        if (jedenTag != "Brak")
        {
            DomekJeden.gameObject.SetActive(true);
        }
        else 
        {
            DomekJeden.gameObject.SetActive(false);
        }
        if (jedenTag == "Zloto")
        {
            zlotoSymbolJeden.gameObject.SetActive(true);
        }
        else
        {
            zlotoSymbolJeden.gameObject.SetActive(false);
        }
        if (jedenTag == "Zaopatrzenie")
        {
            zaopatrzenieSymbolJeden.gameObject.SetActive(true);
        }
        else
        {
            zaopatrzenieSymbolJeden.gameObject.SetActive(false);
        }
        if (jedenTag == "Zasoby")
        {
            zasobySymbolJeden.gameObject.SetActive(true);
        }
        else
        {
            zasobySymbolJeden.gameObject.SetActive(false);
        }
        // Lazy lookups, so references left empty in the scene are found on the first frame that
        // runs this code.
        if(manadzerTury == null)
        {
            manadzerTury = GameObject.FindObjectOfType<TurnAndGame>();
        }
        if(movMan == null)
        {
            movMan = GameObject.FindObjectOfType<MovementManager>();
        }
        // Slot two uses the same tag-to-visual mapping as slot one.
        if (dwaTag != "Brak")
        {
            DomekDwa.gameObject.SetActive(true);
        }
        else
        {
            DomekDwa.gameObject.SetActive(false);
        }
        if (dwaTag == "Zloto")
        {
            zlotoSymbolDwa.gameObject.SetActive(true);
        }
        else
        {
            zlotoSymbolDwa.gameObject.SetActive(false);
        }
        if (dwaTag == "Zaopatrzenie")
        {
            zaopatrzenieSymbolDwa.gameObject.SetActive(true);
        }
        else
        {
            zaopatrzenieSymbolDwa.gameObject.SetActive(false);
        }
        if (dwaTag == "Zasoby")
        {
            zasobySymbolDwa.gameObject.SetActive(true);
        }
        else
        {
            zasobySymbolDwa.gameObject.SetActive(false);
        }
        if (trzyTag != "Brak")
        {
            DomekTrzy.gameObject.SetActive(true);
        }
        else
        {
            DomekTrzy.gameObject.SetActive(false);
        }
        if (trzyTag == "Zloto")
        {
            zlotoSymbolTrzy.gameObject.SetActive(true);
        }
        else
        {
            zlotoSymbolTrzy.gameObject.SetActive(false);
        }
        if (trzyTag == "Zaopatrzenie")
        {
            zaopatrzenieSymbolTrzy.gameObject.SetActive(true);
        }
        else
        {
            zaopatrzenieSymbolTrzy.gameObject.SetActive(false);
        }
        if (trzyTag == "Zasoby")
        {
            zasobySymbolTrzy.gameObject.SetActive(true);
        }
        else
        {
            zasobySymbolTrzy.gameObject.SetActive(false);
        }
        if (czteryTag != "Brak")
        {
            DomekCztery.gameObject.SetActive(true);
        }
        else
        {
            DomekCztery.gameObject.SetActive(false);
        }
        if (czteryTag == "Zloto")
        {
            zlotoSymbolCztery.gameObject.SetActive(true);
        }
        else
        {
            zlotoSymbolCztery.gameObject.SetActive(false);
        }
        if (czteryTag == "Zaopatrzenie")
        {
            zaopatrzenieSymbolCztery.gameObject.SetActive(true);
        }
        else
        {
            zaopatrzenieSymbolCztery.gameObject.SetActive(false);
        }
        if (czteryTag == "Zasoby")
        {
            zasobySymbolCztery.gameObject.SetActive(true);
        }
        else
        {
            zasobySymbolCztery.gameObject.SetActive(false);
        }
        // The trade network bonus needs all four slots built, the owner to be the player whose
        // turn it is, and the human faction; the siecHandlowa flag stops it from being granted
        // again on later frames.
        if(!siecHandlowa && jedenTag != "Brak" && dwaTag != "Brak" && trzyTag != "Brak" && czteryTag != "Brak" && numerPosiadacza == manadzerTury.aktualnyGracz && manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
        {
            // The tree's siecHandlowa value must be above zero; if it is not, nothing changes and
            // the whole test repeats next frame, so the bonus can still arrive later once that
            // value is raised.
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].siecHandlowa > 0)
            {
                // One grant raises the network count by one and the gold income by 150; for
                // example, a second fully built village adds another 150, giving 300 in total.
                siecHandlowa = true;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].liczbaSieci++;
                manadzerTury.gracze[manadzerTury.aktualnyGracz].przyrostZloto += 150;
            }
        }
        // Every village runs this each frame and writes the same shared widgets; villages whose
        // obsługiwany is still null skip it.
        if(obsługiwany != null)
        {
            // Every cost label shows the same text, built from the current player's
            // kosztyUlepszenia.
            for(int i = 0; i < koszt.Length; i++)
            {
                koszt[i].text = "Koszt ulepszenia: " + manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;

            }
            // A slot's image is tinted green when the served village has built that slot and set
            // back to white when it is empty.
            if (obsługiwany.jedenTag != "Brak")
            {
                zbudowany[0].color = new Color(0, 255, 0);
            }
            else
            {
                zbudowany[0].color = new Color(255, 255, 255);
            }
            if (obsługiwany.dwaTag != "Brak")
            {
                zbudowany[1].color = new Color(0, 255, 0);
            }
            else
            {
                zbudowany[1].color = new Color(255, 255, 255);
            }
            if (obsługiwany.trzyTag != "Brak")
            {
                zbudowany[2].color = new Color(0, 255, 0);
            }
            else
            {
                zbudowany[2].color = new Color(255, 255, 255);
            }
            if (obsługiwany.czteryTag != "Brak")
            {
                zbudowany[3].color = new Color(0, 255, 0);
            }
            else
            {
                zbudowany[3].color = new Color(255, 255, 255);
            }
            // The exit button turns dark green once the served village has used its build and goes
            // back to white before that.
            if (obsługiwany.ulepszono)
            {
                exitButton.image.color = new Color(0, 125f / 255f, 0);
            }
            else
            {
                exitButton.image.color = new Color(255, 255, 255);
            }
        }
    }

    /// <summary>
    /// Shows a hint only in tutorial mode; the counter raised in klikniecie picks the first text at
    /// 0 and the second at 1, and for higher values nothing is shown.
    /// </summary>
    private void OnMouseEnter()
    {
        if (manadzerTury.samouczek)
        {
            if (manadzerTury.wzkazówki.ratusz == 0)
            {
                manadzerTury.wzkazówki.goOn(tekst);
            }
            else if (manadzerTury.wzkazówki.ratusz == 1)
            {
                manadzerTury.wzkazówki.goOn(tekst2);
            }
        }
    }
    /// <summary>
    /// Closes the hint on every exit, whether or not one was shown.
    /// </summary>
    private void OnMouseExit()
    {
        manadzerTury.wzkazówki.shutUP();
    }

    /// <summary>
    /// Clicking the village's own collider runs the same logic as any other call to klikniecie.
    /// </summary>
    private void OnMouseDown()
    {
        klikniecie();
    }
    /// <summary>
    /// Entering "Interakcja" marks the village as reachable; any collider tagged "Teren" that
    /// enters is destroyed.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }
        if(collision.tag == "Teren")
        {
            Destroy(collision.gameObject);
        }
    }
    /// <summary>
    /// The range is a single flag, not a count, so leaving any one "Interakcja" collider clears it
    /// even if another is still inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
       
            if (collision.tag == "Interakcja")
            {
                wZasiegu = false;
            }
        
    }
    //---------------------------------
    #region PanelBudowy
    public void exitPanelBudowy()
    {
        // Clearing interfejsOn is what lets klikniecie open a panel again, since it opens only
        // while that flag is false.
        panelBudowy.SetActive(false);
        manadzerTury.movMan.interfejsOn = false;
    }
    //---
    public void zlotoJeden()
    {
        // Unlike the supply and resource handlers, the gold handler checks gold and served village
        // before anything else, so when the player cannot pay nothing happens, not even the button
        // toggle below.
        if (!ulepszono && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            // A slot that already holds gold falls to the toggle branch; any other state,
            // including a slot holding another building, is built as gold here at full cost.
            if (jedenTag != "Zloto" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia)
            {
                // obsługiwany is this instance here because of the outer check, so this writes
                // this village's own slot.
                obsługiwany.jedenTag = "Zloto";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                // Hiding the other two slot one buttons leaves only the chosen one showing on the
                // shared panel.
                zaopatrzeniePoziomJeden.gameObject.SetActive(false);
                zasobyPoziomJeden.gameObject.SetActive(false);
                // This one flag blocks builds in all four slots of the village, not only slot one.
                ulepszono = true;
                // Human players gain one tendencja per slot the first time it is built; for
                // example, switching a built slot from supply to gold costs the upgrade again but
                // adds nothing to tendencja.
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaJeden == false)
                    {
                        tendencjaJeden = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // Pressing gold on a slot that already holds gold shows or hides the other two
                // buttons together, based on whether either is visible now.
                if (jedenTag == "Zloto")
                {
                    if (zasobyPoziomJeden.gameObject.activeSelf || zaopatrzeniePoziomJeden.gameObject.activeSelf)
                    {
                        zaopatrzeniePoziomJeden.gameObject.SetActive(false);
                        zasobyPoziomJeden.gameObject.SetActive(false);
                    }
                    else
                    {
                        zaopatrzeniePoziomJeden.gameObject.SetActive(true);
                        zasobyPoziomJeden.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
    //---
    public void zasobyJeden()
    {
        // Only the served village and a no-build-yet state are checked here; the gold check is
        // inside, so a player who cannot pay reaches the toggle branch below.
        if (!ulepszono && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            // Builds resources in slot one, charging the upgrade cost; the same button hiding and
            // tendencja rule as the gold handler apply.
            if (jedenTag != "Zasoby" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
            {
                obsługiwany.jedenTag = "Zasoby";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zaopatrzeniePoziomJeden.gameObject.SetActive(false);
                zlotoPoziomJeden.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaJeden == false)
                    {
                        tendencjaJeden = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // && binds tighter than ||, so this reads (slot holds resources and the supply
                // button is shown) or the gold button is shown; for example, with gold short, an
                // empty slot and the gold button visible, both other buttons are hidden, and
                // clicking again shows them.
                if (jedenTag == "Zasoby" && zaopatrzeniePoziomJeden.gameObject.activeSelf || zlotoPoziomJeden.gameObject.activeSelf)
                {
                    zlotoPoziomJeden.gameObject.SetActive(false);
                    zaopatrzeniePoziomJeden.gameObject.SetActive(false);
                }
                else
                {
                    zlotoPoziomJeden.gameObject.SetActive(true);
                    zaopatrzeniePoziomJeden.gameObject.SetActive(true);
                }
            }
        }
    }
    //-
    public void zaopatrzenieJeden()
    {
        // Same entry rule as the resource handler: no gold check here, so a player who cannot pay
        // reaches the toggle branch.
        if (!ulepszono && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (jedenTag != "Zaopatrzenie" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
            {
                obsługiwany.jedenTag = "Zaopatrzenie";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zasobyPoziomJeden.gameObject.SetActive(false);
                zlotoPoziomJeden.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaJeden == false)
                    {
                        tendencjaJeden = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // Grouped as (slot holds supply and the resource button is shown) or the gold
                // button is shown, by the usual && before || order.
                if (jedenTag == "Zaopatrzenie" && zasobyPoziomJeden.gameObject.activeSelf || zlotoPoziomJeden.gameObject.activeSelf)
                {
                    zlotoPoziomJeden.gameObject.SetActive(false);
                    zasobyPoziomJeden.gameObject.SetActive(false);
                }
                else
                {
                    // Reached only when the test above failed, which needs the gold button to be
                    // hidden, so !zlotoPoziomJeden.gameObject.activeSelf is true and this test
                    // always passes and shows both buttons.
                    if(jedenTag == "Zaopatrzenie" && !zasobyPoziomJeden.gameObject.activeSelf || !zlotoPoziomJeden.gameObject.activeSelf)
                    {
                        zlotoPoziomJeden.gameObject.SetActive(true);
                        zasobyPoziomJeden.gameObject.SetActive(true);

                    }
                }
            }
        }
    }
    /// <summary>
    /// The gold handler for slot two follows slot one's gold handler, using dwaTag, the slot two
    /// buttons and tendencjaDwa.
    /// </summary>
    public void zlotoDwa()
    {
        if (!ulepszono && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (dwaTag != "Zloto" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia)
            {
                obsługiwany.dwaTag = "Zloto";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zaopatrzeniePoziomDwa.gameObject.SetActive(false);
                zasobyPoziomDwa.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaDwa == false)
                    {
                        tendencjaDwa = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                if (dwaTag == "Zloto")
                {
                    if (zasobyPoziomDwa.gameObject.activeSelf || zaopatrzeniePoziomDwa.gameObject.activeSelf)
                    {
                        zaopatrzeniePoziomDwa.gameObject.SetActive(false);
                        zasobyPoziomDwa.gameObject.SetActive(false);
                    }
                    else
                    {
                        zaopatrzeniePoziomDwa.gameObject.SetActive(true);
                        zasobyPoziomDwa.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
    //---
    public void zasobyDwa()
    {
        // Slot two resources, same structure as slot one: the gold check happens only in the inner
        // test, so a player who cannot pay falls to the toggle.
        if (!ulepszono && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (dwaTag != "Zasoby" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
            {
                obsługiwany.dwaTag = "Zasoby";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zaopatrzeniePoziomDwa.gameObject.SetActive(false);
                zlotoPoziomDwa.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaDwa == false)
                    {
                        tendencjaDwa = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // Same grouping as the slot one toggle: (tag is resources and supply button shown)
                // or gold button shown.
                if (dwaTag == "Zasoby" && zaopatrzeniePoziomDwa.gameObject.activeSelf || zlotoPoziomDwa.gameObject.activeSelf)
                {
                    zlotoPoziomDwa.gameObject.SetActive(false);
                    zaopatrzeniePoziomDwa.gameObject.SetActive(false);
                }
                else
                {
                    zlotoPoziomDwa.gameObject.SetActive(true);
                    zaopatrzeniePoziomDwa.gameObject.SetActive(true);
                }
            }
        }
    }
    //-
    public void zaopatrzenieDwa()
    {
        // Slot two supply, same structure as slot one's supply handler, but its toggle uses a
        // plain else with no second test.
        if (!ulepszono && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (dwaTag != "Zaopatrzenie" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
            {
                obsługiwany.dwaTag = "Zaopatrzenie";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zasobyPoziomDwa.gameObject.SetActive(false);
                zlotoPoziomDwa.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaDwa == false)
                    {
                        tendencjaDwa = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // Grouped as (tag is supply and resource button shown) or gold button shown;
                // otherwise both buttons are shown.
                if (dwaTag == "Zaopatrzenie" && zasobyPoziomDwa.gameObject.activeSelf || zlotoPoziomDwa.gameObject.activeSelf)
                {
                    zlotoPoziomDwa.gameObject.SetActive(false);
                    zasobyPoziomDwa.gameObject.SetActive(false);
                }
                else
                {
                    zlotoPoziomDwa.gameObject.SetActive(true);
                    zasobyPoziomDwa.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// The gold handler for slot three follows slot one's gold handler, using trzyTag, the slot
    /// three buttons and tendencjaTrzy.
    /// </summary>
    public void zlotoTrzy()
    {
        if (!ulepszono && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (trzyTag != "Zloto" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia)
            {
                obsługiwany.trzyTag = "Zloto";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zaopatrzeniePoziomTrzy.gameObject.SetActive(false);
                zasobyPoziomTrzy.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaTrzy == false)
                    {
                        tendencjaTrzy = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                if (trzyTag == "Zloto")
                {
                    if (zasobyPoziomTrzy.gameObject.activeSelf || zaopatrzeniePoziomTrzy.gameObject.activeSelf)
                    {
                        zaopatrzeniePoziomTrzy.gameObject.SetActive(false);
                        zasobyPoziomTrzy.gameObject.SetActive(false);
                    }
                    else
                    {
                        zaopatrzeniePoziomTrzy.gameObject.SetActive(true);
                        zasobyPoziomTrzy.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
    //---
    public void zasobyTrzy()
    {
        // Slot three resources, mirroring slot one: an empty slot and enough gold builds,
        // otherwise the buttons toggle.
        if (!ulepszono && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (trzyTag != "Zasoby" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
            {
                obsługiwany.trzyTag = "Zasoby";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zaopatrzeniePoziomTrzy.gameObject.SetActive(false);
                zlotoPoziomTrzy.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaTrzy == false)
                    {
                        tendencjaTrzy = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // && is applied before ||, so a visible gold button alone is enough to hide both
                // buttons.
                if (trzyTag == "Zasoby" && zaopatrzeniePoziomTrzy.gameObject.activeSelf || zlotoPoziomTrzy.gameObject.activeSelf)
                {
                    zlotoPoziomTrzy.gameObject.SetActive(false);
                    zaopatrzeniePoziomTrzy.gameObject.SetActive(false);
                }
                else
                {
                    zlotoPoziomTrzy.gameObject.SetActive(true);
                    zaopatrzeniePoziomTrzy.gameObject.SetActive(true);
                }
            }
        }
    }
    //-
    public void zaopatrzenieTrzy()
    {
        // Slot three supply, mirroring slot two's supply handler with trzyTag and tendencjaTrzy.
        if (!ulepszono && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (trzyTag != "Zaopatrzenie" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
            {
                obsługiwany.trzyTag = "Zaopatrzenie";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zasobyPoziomTrzy.gameObject.SetActive(false);
                zlotoPoziomTrzy.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaTrzy == false)
                    {
                        tendencjaTrzy = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // Same grouping rule; when false, both other buttons are shown unconditionally.
                if (trzyTag == "Zaopatrzenie" && zasobyPoziomTrzy.gameObject.activeSelf || zlotoPoziomTrzy.gameObject.activeSelf)
                {
                    zlotoPoziomTrzy.gameObject.SetActive(false);
                    zasobyPoziomTrzy.gameObject.SetActive(false);
                }
                else
                {
                    zlotoPoziomTrzy.gameObject.SetActive(true);
                    zasobyPoziomTrzy.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// The gold handler for slot four follows slot one's gold handler, using czteryTag, the slot
    /// four buttons and tendencjaCztery.
    /// </summary>
    public void zlotoCztery()
    {
        if (!ulepszono && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (czteryTag != "Zloto" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia)
            {
                obsługiwany.czteryTag = "Zloto";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zaopatrzeniePoziomCztery.gameObject.SetActive(false);
                zasobyPoziomCztery.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaCztery == false)
                    {
                        tendencjaCztery = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                if (czteryTag == "Zloto")
                {
                    if (zasobyPoziomCztery.gameObject.activeSelf || zaopatrzeniePoziomCztery.gameObject.activeSelf)
                    {
                        zaopatrzeniePoziomCztery.gameObject.SetActive(false);
                        zasobyPoziomCztery.gameObject.SetActive(false);
                    }
                    else
                    {
                        zaopatrzeniePoziomCztery.gameObject.SetActive(true);
                        zasobyPoziomCztery.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
    //---
    public void zasobyCztery()
    {
        // Slot four resources, mirroring slot one with czteryTag and tendencjaCztery.
        if (!ulepszono && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (czteryTag != "Zasoby" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
            {
                obsługiwany.czteryTag = "Zasoby";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zaopatrzeniePoziomCztery.gameObject.SetActive(false);
                zlotoPoziomCztery.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaCztery == false)
                    {
                        tendencjaCztery = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // A visible gold button alone makes this true by the && before || order.
                if (czteryTag == "Zasoby" && zaopatrzeniePoziomCztery.gameObject.activeSelf || zlotoPoziomCztery.gameObject.activeSelf)
                {
                    zlotoPoziomCztery.gameObject.SetActive(false);
                    zaopatrzeniePoziomCztery.gameObject.SetActive(false);
                }
                else
                {
                    zlotoPoziomCztery.gameObject.SetActive(true);
                    zaopatrzeniePoziomCztery.gameObject.SetActive(true);
                }
            }
        }
    }
    //-
    public void zaopatrzenieCztery()
    {
        // Slot four supply, mirroring the other supply handlers.
        if (!ulepszono && obsługiwany == base.gameObject.GetComponent<Ratusz>())
        {
            if (czteryTag != "Zaopatrzenie" && manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto >= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia && obsługiwany == base.gameObject.GetComponent<Ratusz>())
            {
                obsługiwany.czteryTag = "Zaopatrzenie";
                manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= manadzerTury.gracze[manadzerTury.aktualnyGracz].kosztyUlepszenia;
                zasobyPoziomCztery.gameObject.SetActive(false);
                zlotoPoziomCztery.gameObject.SetActive(false);
                ulepszono = true;
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    if (tendencjaCztery == false)
                    {
                        tendencjaCztery = true;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].tendencja += 1;
                    }
                }
            }
            else
            {
                // Same grouping; otherwise the gold and resource buttons are shown.
                if (czteryTag == "Zaopatrzenie" && zasobyPoziomCztery.gameObject.activeSelf || zlotoPoziomCztery.gameObject.activeSelf)
                {
                    zlotoPoziomCztery.gameObject.SetActive(false);
                    zasobyPoziomCztery.gameObject.SetActive(false);
                }
                else
                {
                    zlotoPoziomCztery.gameObject.SetActive(true);
                    zasobyPoziomCztery.gameObject.SetActive(true);
                }
            }
        }
    }
    //---
    #endregion
    public void klikniecie()
    {
        // While snap is set the click does nothing here, though the hint counter at the end still
        // rises.
        if (!snap)
        {
            // Every village in the current player's ekspansje now serves this clicked one, so of
            // those only this instance passes the handlers' obsługiwany check.
            for (int m = 0; m < manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje.Length; m++)
            {
                manadzerTury.gracze[manadzerTury.aktualnyGracz].ekspansje[m].obsługiwany = base.gameObject.GetComponent<Ratusz>();
            }
            //tworzy panel budowy gdy klikniecie nad ratuszem
            if (manadzerTury.aktualnyGracz == numerPosiadacza && movMan.interfejsOn == false)
            {
                // The panel opens only for the owner on their turn and only when no other
                // interface is open, and opening it sets interfejsOn so a second village cannot
                // open it on top.
                panelBudowy.SetActive(true);
                manadzerTury.movMan.interfejsOn = true;
                // Empty slots get all three choices back; built slots keep whatever buttons the
                // previous handler calls left visible on the shared panel.
                if (jedenTag == "Brak")
                {

                    zaopatrzeniePoziomJeden.gameObject.SetActive(true);
                    zasobyPoziomJeden.gameObject.SetActive(true);
                    zlotoPoziomJeden.gameObject.SetActive(true);
                }
                if (dwaTag == "Brak")
                {
                    zaopatrzeniePoziomDwa.gameObject.SetActive(true);
                    zasobyPoziomDwa.gameObject.SetActive(true);
                    zlotoPoziomDwa.gameObject.SetActive(true);

                }
                if (trzyTag == "Brak")
                {
                    zaopatrzeniePoziomTrzy.gameObject.SetActive(true);
                    zasobyPoziomTrzy.gameObject.SetActive(true);
                    zlotoPoziomTrzy.gameObject.SetActive(true);

                }
                if (czteryTag == "Brak")
                {
                    zaopatrzeniePoziomCztery.gameObject.SetActive(true);
                    zasobyPoziomCztery.gameObject.SetActive(true);
                    zlotoPoziomCztery.gameObject.SetActive(true);

                }
                // Combined with the increment at the end of the method, opening the panel raises
                // the hint counter by two; for example, from 0 it reaches 2, past both tutorial
                // texts.
                manadzerTury.wzkazówki.ratusz++;
            }
            //dołącza nowe pole do gracza i wykonuje potrzebne kroki
            if (wZasiegu && !mojStraznik.zyje)
            {
                // Capture does not check numerPosiadacza; any current player may capture while the
                // village is reachable and its guard is dead, and this method does not set the
                // owner itself.
                manadzerTury.gracze[manadzerTury.aktualnyGracz].Ekspansja(numerUgracza);
                // The frame takes the capturing player's colour.
                ramka.GetComponent<SpriteRenderer>().color = manadzerTury.gracze[manadzerTury.aktualnyGracz].kolorGracza;
                // Faction bonuses below apply at most once per village because of the przesiedlono
                // and przeduszono flags, even if the village is captured again.
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
                {
                    // Resettlement applies only when the human tree value is exactly 1, adding 8
                    // population and taking 1 morale.
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].przesiedlenia == 1)
                    {
                        if (przesiedlono == false)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].ludnosc += 8;
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.ludzieDrzewo[manadzerTury.aktualnyGracz].morale -= 1;
                            przesiedlono = true;
                        }
                    }
                }
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Mroczni")
                {
                    // Any positive NowiRekruci enables the one-time recruit call and then
                    // ujawnienieInterfejsów on the movement manager.
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].NowiRekruci > 0)
                    {
                        if (przeduszono == false)
                        {
                            manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.mroczniDrzewo[manadzerTury.aktualnyGracz].nowiRekrut();
                            przeduszono = true;
                            manadzerTury.movMan.ujawnienieInterfejsów();
                        }
                    }
                }
            }
        }
        // Runs on every call, including snapped clicks and clicks by non-owners, so each click
        // moves the tutorial hint in OnMouseEnter forward.
        manadzerTury.wzkazówki.ratusz++;
    }
}
