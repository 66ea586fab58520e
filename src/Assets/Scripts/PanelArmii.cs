/*
 * Drives the army panel: five slot buttons show the units of zaznaczonaArmia, and clicking them
 * selects, merges or swaps units, while a Shift-click opens a split panel driven by a slider.
 * Update opens the panel once odpalone is set and no other interface is open, then refreshes
 * texts, portraits and highlight colours every frame. The selection is stored on the Armia itself
 * (zaznaczono, numerZaznaczonegoOddzialu, zaznaczonyOddzial), so a two-click merge or swap spans
 * two calls to jednostkaPrzycisk. przyciskNaWyjsce closes the panel and switches back to
 * armiaZero.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class PanelArmii : MonoBehaviour
{
    public Armia zaznaczonaArmia;
    public Armia armiaZero;
    /// <summary>
    /// Set elsewhere to request opening; Update only opens the panel while the army's interface is
    /// hidden and movMan.interfejsOn is false.
    /// </summary>
    public bool odpalone;
    public MovementManager movMan;
    public Button[] oddzial;
    public Image[] przyklad; 
    public Text[] opisOddzialu;
    public Button iks;
    public MusicManadzer muzyka;

    public GameObject panelDzielenia;
    public Button plus;
    public Button minus;
    public Button potwierdzenie;
    public Slider pasek;
    /// <summary>
    /// Split counts read from the slider every frame: liczbaJeden stays in the original slot and
    /// liczbaDwa goes to the new one.
    /// </summary>
    public int liczbaJeden;
    public int liczbaDwa;
    public int dzielonyPoziom;
    public int zaznaczonyX;
    public Text jeden;
    public Text dwa;
    public GameObject Interfays;
    public InputField wpisywanie;
    private void Start()
    {
        // Each of the five buttons passes its own index, so oddzial needs at least five entries
        // and the same index addresses jednostki, opisOddzialu and przyklad.
        oddzial[0].onClick.AddListener(delegate () { jednostkaPrzycisk(0); });
        oddzial[1].onClick.AddListener(delegate () { jednostkaPrzycisk(1); });
        oddzial[2].onClick.AddListener(delegate () { jednostkaPrzycisk(2); });
        oddzial[3].onClick.AddListener(delegate () { jednostkaPrzycisk(3); });
        oddzial[4].onClick.AddListener(delegate () { jednostkaPrzycisk(4); });
        iks.onClick.AddListener(przyciskNaWyjsce);     
        muzyka = FindObjectOfType<MusicManadzer>();
        plus.onClick.AddListener(przyciskPlus);
        minus.onClick.AddListener(przyciskMinus);
        potwierdzenie.onClick.AddListener(zatwierdz);
    }
    private void Update()
    {
        if (odpalone && !zaznaczonaArmia.interfejsArmii.gameObject.activeSelf && !movMan.interfejsOn)
        {
            // Activating interfejsArmii below makes the condition fail on later frames, so this
            // block runs once per opening.
            zaznaczonaArmia.stolicaGracza.manadzerTury.movMan.interfejsOn = true;
            zaznaczonaArmia.interfejsArmii.gameObject.SetActive(true);
            zaznaczonaArmia.wpisywanieNazwy.text = zaznaczonaArmia.nazwaArmii;
            zaznaczonaArmia.zaznaczonaArmia = true;

            for (int k = 0; k < zaznaczonaArmia.jednostki.Length; k++)
            {
                if (zaznaczonaArmia.jednostki[k].poziomJednostki != 0)
                {
                    // Slot label: count in brackets, then the type's name for the unit's faction;
                    // an empty slot (level 0) shows its count and a no-unit label.
                    opisOddzialu[k].text = "("+ zaznaczonaArmia.jednostki[k].liczebność + ") " + zaznaczonaArmia.jednostki[k].typ.nazwa[zaznaczonaArmia.jednostki[k].frakcja];
                }
                else
                {
                    opisOddzialu[k].text = "(" + zaznaczonaArmia.jednostki[k].liczebność + ")  brak jednostki";
                }
            }
            for (int k = 0; k < oddzial.Length; k++)
            {
                oddzial[k].image.sprite = zaznaczonaArmia.jednostki[k].typ.portret[zaznaczonaArmia.jednostki[k].frakcja];
            }
        }

        if (zaznaczonaArmia)
        {
            if (zaznaczonaArmia.zaznaczono)
            {
                oddzial[zaznaczonaArmia.numerZaznaczonegoOddzialu].image.color = new Color(255, 0, 0);
            }
            else
            {
                for (int k = 0; k < oddzial.Length; k++)
                {
                    oddzial[k].image.color = new Color(255, 255, 255);
                }
            }
        }

        for (int k = 0; k < oddzial.Length; k++)
        {
            if (k == zaznaczonaArmia.numerZaznaczonegoOddzialu && zaznaczonaArmia.zaznaczono)
            {
                przyklad[k].color = Color.red;
            }
            else
            {
                przyklad[k].color = Color.yellow;
            }
        }

        // Refreshes labels and portraits every frame while a real army is shown, so merges, swaps
        // and splits appear at once.
        if (zaznaczonaArmia != armiaZero)
        {
            for (int k = 0; k < zaznaczonaArmia.jednostki.Length; k++)
            {
                if (zaznaczonaArmia.jednostki[k].poziomJednostki != 0)
                {
                    opisOddzialu[k].text = "(" + zaznaczonaArmia.jednostki[k].liczebność + ") " + zaznaczonaArmia.jednostki[k].typ.nazwa[zaznaczonaArmia.jednostki[k].frakcja];
                }
                else
                {
                    opisOddzialu[k].text = "(" + zaznaczonaArmia.jednostki[k].liczebność + ")  brak jednostki";
                }
            }
            for (int k = 0; k < oddzial.Length; k++)
            {
                oddzial[k].image.sprite = zaznaczonaArmia.jednostki[k].typ.portret[zaznaczonaArmia.jednostki[k].frakcja];
            }
        }        

        // Slider value is the count kept and the rest of the maximum is moved, e.g. maximum 10 and
        // value 3 give 3 and 7.
        liczbaJeden = (int)pasek.value;
        liczbaDwa = (int)(pasek.maxValue - pasek.value);

        jeden.text = "" + liczbaJeden;
        dwa.text = "" + liczbaDwa;       
    }

    public void jednostkaPrzycisk(int x)
    {
        // Left Shift opens the split panel for slot x; the slider's maximum becomes that slot's
        // unit count.
        if (Input.GetKey(KeyCode.LeftShift))
        {
            liczbaJeden = 0;
            liczbaDwa = 0;
            panelDzielenia.gameObject.SetActive(true);
            pasek.maxValue = zaznaczonaArmia.jednostki[x].liczebność;           
            dzielonyPoziom = zaznaczonaArmia.jednostki[x].poziomJednostki;
            zaznaczonyX = x;
        }
        else
        {
            // Second click on another slot: equal levels merge, e.g. 5 and 7 leave 12 in x and an
            // emptied first slot; otherwise, including an empty target, the two slots swap.
            if (zaznaczonaArmia.zaznaczono && zaznaczonaArmia.numerZaznaczonegoOddzialu != x)
            {
                if (zaznaczonaArmia.zaznaczonyOddzial.poziomJednostki == zaznaczonaArmia.jednostki[x].poziomJednostki)
                {
                    zaznaczonaArmia.jednostki[x].liczebność += zaznaczonaArmia.zaznaczonyOddzial.liczebność;
                    zaznaczonaArmia.jednostki[zaznaczonaArmia.numerZaznaczonegoOddzialu].poziomJednostki = 0;
                    zaznaczonaArmia.jednostki[zaznaczonaArmia.numerZaznaczonegoOddzialu].liczebność = 0;
                    zaznaczonaArmia.zaznaczonyOddzial = null;
                    zaznaczonaArmia.numerZaznaczonegoOddzialu = 0;
                    zaznaczonaArmia.zaznaczono = false;
                }
                else
                {
                    // The swap reads the first unit back from zaznaczonyOddzial, since its slot
                    // has just been overwritten.
                    zaznaczonaArmia.jednostki[zaznaczonaArmia.numerZaznaczonegoOddzialu] = zaznaczonaArmia.jednostki[x];
                    zaznaczonaArmia.jednostki[x] = zaznaczonaArmia.zaznaczonyOddzial;
                    zaznaczonaArmia.zaznaczonyOddzial = null;
                    zaznaczonaArmia.numerZaznaczonegoOddzialu = 0;
                    zaznaczonaArmia.zaznaczono = false;
                }
            }
            else if (zaznaczonaArmia)
            {
                zaznaczonaArmia.zaznaczonyOddzial = zaznaczonaArmia.jednostki[x];
                zaznaczonaArmia.numerZaznaczonegoOddzialu = x;
                zaznaczonaArmia.zaznaczono = true;
            }

            // Here names use the current player's capital index and portraits the owner's capital
            // index, not each unit's faction as in Update.
            for (int k = 0; k < zaznaczonaArmia.jednostki.Length; k++)
            {
                if (zaznaczonaArmia.jednostki[k].poziomJednostki != 0)
                {
                    opisOddzialu[k].text = "(" + zaznaczonaArmia.jednostki[k].liczebność + ") " + zaznaczonaArmia.jednostki[k].typ.nazwa[zaznaczonaArmia.jednostki[k].manadzertury.gracze[movMan.manadzerTury.aktualnyGracz].stolicaGracza.numerek];
                }
                else
                {
                    opisOddzialu[k].text = "(" + zaznaczonaArmia.jednostki[k].liczebność + ")  brak jednostki";
                }
            }
            for (int k = 0; k < oddzial.Length; k++)
            {
                oddzial[k].image.sprite = zaznaczonaArmia.jednostki[k].typ.portret[zaznaczonaArmia.stolicaGracza.numerek];
            }
            // Unit info is indexed by level minus one, so an empty slot skips it, though the info
            // panel is still shown.
            if (zaznaczonaArmia.jednostki[x].poziomJednostki - 1 >=0)
            {
                zaznaczonaArmia.stolicaGracza.InformacjeOJednostce(zaznaczonaArmia.jednostki[x].poziomJednostki - 1);
            }

            zaznaczonaArmia.stolicaGracza.infoOJednostkach.gameObject.SetActive(true);
        }        
    }

    public void przyciskNaWyjsce()
    {
        zaznaczonaArmia.stolicaGracza.infoOJednostkach.gameObject.SetActive(false);
        zaznaczonaArmia.stolicaGracza.manadzerTury.movMan.interfejsOn = false;
        zaznaczonaArmia.interfejsArmii.gameObject.SetActive(false);
        zaznaczonaArmia.zaznaczonyOddzial = null;
        zaznaczonaArmia.numerZaznaczonegoOddzialu = 0;
        zaznaczonaArmia.zaznaczono = false;
        // Saves the typed name before zaznaczonaArmia is replaced below.
        zaznaczonaArmia.nazwaArmii = zaznaczonaArmia.wpisywanieNazwy.text;
        movMan.interfejsOn = false;
        if (!movMan.interfejsOn)
        {
            movMan.ujawnienieInterfejsów();
        }
        
        // Switching to armiaZero and clearing odpalone stop Update from reopening or refreshing
        // the panel.
        zaznaczonaArmia = armiaZero;
        odpalone = false;
    }

    public void przyciskPlus()
    {
        // The slider keeps its value within range; Update turns it into the two split counts.
        pasek.value += 1;

    }

    public void przyciskMinus()
    {
        pasek.value -= 1;
    }

    public void zatwierdz()
    {
        // Puts the split part into the first empty slot and leaves liczbaJeden in the source, e.g.
        // 10 units at slider 4 leave 4 and place 6; with no empty slot nothing changes and the
        // panel stays open.
        for (int k = 0; k < zaznaczonaArmia.jednostki.Length; k++)
        {
            if (zaznaczonaArmia.jednostki[k].poziomJednostki == 0)
            {
                zaznaczonaArmia.jednostki[k].poziomJednostki = dzielonyPoziom;
                zaznaczonaArmia.jednostki[k].liczebność = liczbaDwa;
                zaznaczonaArmia.jednostki[zaznaczonyX].liczebność = liczbaJeden;
                dzielonyPoziom = 0;
                zaznaczonyX = 0;
                panelDzielenia.gameObject.SetActive(false);
                break;
            }
        }
    }
}
