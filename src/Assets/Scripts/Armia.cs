/*
 * Models one army on the map: its unit stacks, its movement points and how it responds to clicks
 * and to other armies. Each Update repaints the flag in the owner's colour, toggles the marker and
 * the vision object, applies or removes a faction bonus to maxPoints, hides the army once
 * aktywnosc is false, and measures its distance to the MovementManager's selected army. Clicking
 * uses that distance, or the turn manager's distance, to merge into a friendly army, open the army
 * panel, or open an encounter panel. Non-neutral armies need a MenadzerGracza parent, because
 * Start and Update read player data from it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Armia : MonoBehaviour
{
    public int numerArmii;
    
    public int numerGracza;
    public bool neutral;
    public OddziałJednostek[] jednostki;
    public float movementPoints;
    public bool isMoving;
    public float maxPoints;
    public bool wMiescie;
    public GameObject interfejsArmii;
    public string nazwaArmii;
    public InputField wpisywanieNazwy;
    public Stolica stolicaGracza;

    public OddziałJednostek zaznaczonyOddzial;
    public int numerZaznaczonegoOddzialu;
    public bool zaznaczono;

    public bool zaznaczonaArmia;

    public bool aktywnosc;

    public MovementManager movMan;

    public bool wZasiegu;

    public PanelArmii interfejs;

    public int numerek;

    public int zaopatrzenie;

    public Vector3 pozycjaStartowa;
    private bool nieskonczone;

    public Vector3 odleglosc;
    public float dystans;

    public Typy typy;

    public Vector3 pozycjaPoczatkowa;

    public bool zwyciestwoPrzebici;
    public bool zwyciestwoDusze;

    public float mnoznikDuszy;
    public int bonusTutaj;

    public bool selekcja;

    public bool bezWytchnienia;

    public Wizja wizja;

    public bool snap;

    public bool obecnie;

    public GameObject oznaczenie;

    public SpriteRenderer flaga;

    private bool juzDane;


    /// <summary>
    /// Non-neutral armies take the player number and the Typy from the parent MenadzerGracza. Every
    /// stack is marked as not AI-controlled, and each stack's frakcja is set from numerek as
    /// numerek stands at this moment; Update later refreshes numerek, but it does not touch the
    /// stacks' frakcja again.
    /// </summary>
    void Start()
    {
        if (!neutral)
        {
            numerGracza = GetComponentInParent<MenadzerGracza>().numerGracza;
        }
        movMan = FindObjectOfType<MovementManager>();
        if (!neutral)
        {
            typy = GetComponentInParent<MenadzerGracza>().typy;
        }
        for (int i = 0; i < jednostki.Length; i++)
        {
            jednostki[i].AIkontrolled = false;
            // Unity object truthiness is used here, so stacks keep their own typy when no Typy was
            // obtained.
            if (typy) { jednostki[i].typy = typy; }
        }
        // klikniecie sends an army that has been merged into this one to this position.
        pozycjaStartowa = transform.position;
        pozycjaPoczatkowa = pozycjaStartowa;

        for (int i = 0; i < jednostki.Length; i++)
        {
            jednostki[i].frakcja = numerek;
        }

        mnoznikDuszy = 1f;

    }

    void Update()
    {
        // The SpriteRenderer is fetched lazily, so the player colour is only applied from the
        // frame after the fetch.
        if(flaga == null)
        {
            flaga = gameObject.GetComponent<SpriteRenderer>();
        }
        else
        {
            flaga.color = movMan.manadzerTury.gracze[numerGracza].kolorGracza;
        }
        if (oznaczenie != null)
        {
            if (obecnie)
            {
                oznaczenie.gameObject.SetActive(true);
            }
            else
            {
                oznaczenie.gameObject.SetActive(false);
            }
        }
        // A two-frame toggle. The first frame with snap set turns the vision object off, and the
        // next frame turns it back on and clears snap. Its trigger colliders therefore enter the
        // surrounding tiles afresh.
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
        if (aktywnosc)
        {

            if (movMan.manadzerTury.gracze[numerGracza].frakcja == "Mroczni")
            {
                // juzDane makes the +3 apply once while wartoscBezwladnosci() is 8, and makes it
                // come off once when that value changes. For example, maxPoints goes 10 → 13 and
                // later back to 10, instead of growing every frame.
                if(movMan.manadzerTury.gracze[numerGracza].drzewka.mroczniDrzewo[numerGracza].wartoscBezwladnosci() == 8 && !juzDane)
                {
                    maxPoints += 3;
                    juzDane = true;
                }
                else if(juzDane && movMan.manadzerTury.gracze[numerGracza].drzewka.mroczniDrzewo[numerGracza].wartoscBezwladnosci() != 8)
                {
                    maxPoints -= 3;
                    juzDane = false;
                }
            }
        }

        // Once the object is deactivated, Unity stops calling Update on it, so this is the last
        // frame of its upkeep.
        if (!aktywnosc)
        {
            zaznaczono = false;
            wMiescie = false;
            gameObject.SetActive(false);
        }

        if(neutral == false)
        {
            if (!stolicaGracza) { stolicaGracza = GetComponentInParent<MenadzerGracza>().stolicaGracza; }
            numerek = stolicaGracza.numerek;
            // The distance is planar, with z ignored, because tiles push hidden armies to z = -10.
            // klikniecie compares this value against 1.5 when deciding on a merge. It is computed
            // only for non-neutral armies.
            if (movMan.aktualnaArmia)
            {
                odleglosc.x = gameObject.transform.position.x - movMan.aktualnaArmia.gameObject.transform.position.x;
                odleglosc.y = gameObject.transform.position.y - movMan.aktualnaArmia.gameObject.transform.position.y;
                odleglosc.z = 0;
                dystans = odleglosc.magnitude;
            }
        }
        if (!interfejs)
        {
            interfejs = FindObjectOfType<PanelArmii>();
        }
        // A PanelArmii has to exist in the scene, since its fields are read on every frame.
        interfejsArmii = interfejs.Interfays;
        wpisywanieNazwy = interfejs.wpisywanie;
        if (stolicaGracza) { numerek = stolicaGracza.numerek; }
        for (int i = 0; i < jednostki.Length; i++)
        {
            jednostki[i].numerGracza = numerGracza;
            // Empty stacks (level ≤ 0) are held at the army's position so they follow it.
            if (jednostki[i].poziomJednostki <= 0)
            {
                jednostki[i].gameObject.transform.position = gameObject.transform.position;
            }
        }

    }
    /// <summary>
    /// While the selected army is not moving and no battle is running, hovering over another
    /// player's army shows its portraits and rough count ranges. The UI arrays must hold at least
    /// as many entries as this army has stacks.
    /// </summary>
    private void OnMouseEnter()
    {
        if (!movMan.manadzerTury.movMan.aktualnaArmia.isMoving && !movMan.manadzerTury.walka)
        {
            if(movMan.manadzerTury.aktualnyGracz != numerGracza)
            {
                movMan.manadzerTury.movMan.statusArmii.gameObject.SetActive(true);
                for (int i = 0; i < jednostki.Length; i++)
                {
                    movMan.portretyArmii[i].sprite = jednostki[i].typ.portret[jednostki[i].frakcja];
                    movMan.przedziałyArmii[i].text = movMan.przedziałyLiczbowe(jednostki[i].liczebność);
                }
            }
        }
    }
    private void OnMouseExit()
    {
        if(movMan.statusArmii.gameObject.activeSelf == true)
        {
            movMan.statusArmii.gameObject.SetActive(false);
        }
    }

    public void przywrocPunkty()
    {
        movementPoints = maxPoints;
    }

    /// <summary>
    /// The result is capped at maxPoints. For example, 5 + 5 with a maximum of 8 gives 8.
    /// </summary>
    public void odnawianiePunktów(int ilosc)
    {
        movementPoints += ilosc;
        if (movementPoints > maxPoints) { movementPoints = maxPoints; }
    }
    /// <summary>
    /// The scan stops at the first slot that either matches both level and faction, which has the
    /// count added to it, or is empty (level 0), which takes the new stack. If no slot qualifies,
    /// nothing changes.
    /// </summary>
    public void dodajJednostke(int poziom, int ilosc, int frakcja)
    {
        for (int i = 0; i < jednostki.Length; i++)
        {
            if (jednostki[i].poziomJednostki == poziom && jednostki[i].frakcja == frakcja)
            {
                jednostki[i].liczebność += ilosc;
                return;
            }
            else if (jednostki[i].poziomJednostki == 0)
            {
                jednostki[i].poziomJednostki = poziom;
                jednostki[i].liczebność = ilosc;
                jednostki[i].frakcja = frakcja;
                return;
            }
        }
    }
    void OnMouseDown()
    {
        klikniecie();
    }

    /// <summary>
    /// wZasiegu tracks whether an "Interakcja" collider of another player's non-neutral army
    /// overlaps this army. The collider must have an Armia in its parents.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Interakcja")
        {
            if(collision.GetComponentInParent<Armia>().numerGracza != numerGracza)
            {
                if(collision.GetComponentInParent<Armia>().neutral == false)
                {
                    wZasiegu = true;
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            if (collision.GetComponentInParent<Armia>().numerGracza != numerGracza)
            {
                if (collision.GetComponentInParent<Armia>().neutral == false)
                {
                    wZasiegu = false;
                }
            }
        }
    }


    /// <summary>
    /// With bezWytchnienia set, movementPoints are divided by the number of active armies belonging
    /// to the player whose turn it is. For example, 12 points across 3 active armies gives 4. With
    /// no active armies the points are returned undivided.
    /// </summary>
    public float rozdzieleniePunktow()
    {
        int aktywneArmie = 0;
        float punktyNaArmie = movementPoints;
        if(bezWytchnienia)
        {
            for(int j = 0; j < movMan.manadzerTury.gracze[movMan.manadzerTury.aktualnyGracz].armieGracza.Length; ++j)
            {
                if (movMan.manadzerTury.gracze[movMan.manadzerTury.aktualnyGracz].armieGracza[j].aktywnosc)
                {
                    ++aktywneArmie;
                }
            }
            if (aktywneArmie != 0)
            {
                punktyNaArmie /= aktywneArmie;
            }
        }
        return punktyNaArmie;
    }

    /// <summary>
    /// Supply load: for each non-empty stack, the type's zaopatrzenie for its faction multiplied by
    /// its count. For example, supplies 2 and 3 with counts 10 and 4 give 32. An inactive army
    /// yields 0.
    /// </summary>
    public int wielkosc()
    {
        int wielkosc = 0;
        if (!aktywnosc) { wielkosc = 0; }
        else
        {
            for (int i = 0; i < jednostki.Length; i++)
            {
                if (jednostki[i].poziomJednostki > 0)
                {
                    wielkosc += jednostki[i].typ.zaopatrzenie[jednostki[i].frakcja] * jednostki[i].liczebność;
                }
            }
        }
        return wielkosc;
    }

    public void klikniecie()
    {
        // Merge branch: this is a different army of the same player, within 1.5 of the selected
        // army. Both armies are indexed using this army's stack count.
        if (gameObject.GetComponent<Armia>().numerArmii != movMan.aktualnaArmia.numerArmii && dystans <= 1.5f && numerGracza == movMan.aktualnaArmia.numerGracza)
        {
            // Each stack of the selected army is added to a stack here with the same level and
            // faction. Failing that, it is copied into the first empty slot, and then the source
            // stack is cleared.
            for (int i = 0; i < jednostki.Length; i++)
            {
                for (int j = 0; j < jednostki.Length; j++)
                {
                    if (movMan.aktualnaArmia.jednostki[i].poziomJednostki == jednostki[j].poziomJednostki && movMan.aktualnaArmia.jednostki[i].frakcja == jednostki[j].frakcja)
                    {
                        jednostki[j].liczebność += movMan.aktualnaArmia.jednostki[i].liczebność;
                        nieskonczone = true;
                        break;
                    }
                }
                if(!nieskonczone)
                {
                    for(int j = 0; j < jednostki.Length; j++)
                    {
                        if(jednostki[j].poziomJednostki == 0)
                        {
                            jednostki[j].poziomJednostki = movMan.aktualnaArmia.jednostki[i].poziomJednostki;
                            jednostki[j].liczebność = movMan.aktualnaArmia.jednostki[i].liczebność;
                            jednostki[j].frakcja = movMan.aktualnaArmia.jednostki[i].frakcja;
                            break;
                        }
                    }
                }
                // The flag is reset for each source stack, because it records whether that
                // particular stack found a match.
                nieskonczone = false;
                movMan.aktualnaArmia.jednostki[i].poziomJednostki = 0;
                movMan.aktualnaArmia.jednostki[i].liczebność = 0;
            }
            // The absorbed army is parked at this army's start position and deactivated, and this
            // army becomes the selected one.
            movMan.aktualnaArmia.gameObject.transform.position = pozycjaStartowa;
            movMan.aktualnaArmia.gameObject.SetActive(false);
            movMan.aktualnaArmia.aktywnosc = false;
            movMan.aktualnaArmia = gameObject.GetComponent<Armia>();
            
        }
        else if (numerGracza == GetComponentInParent<MenadzerGracza>().manadzerTury.aktualnyGracz && gameObject.GetComponent<Armia>().numerArmii == movMan.aktualnaArmia.numerArmii)
        {
            // Clicking the already-selected army during its owner's turn opens the army panel and
            // plays sound 3.
            interfejs.zaznaczonaArmia = gameObject.GetComponent<Armia>();
            interfejs.odpalone = true;
            interfejs.muzyka.dzwiek(3);
        }
        else if(numerGracza != GetComponentInParent<MenadzerGracza>().manadzerTury.aktualnyGracz && movMan.manadzerTury.obliczanieOdleglosci(transform.position, movMan.aktualnaArmia.transform.position) < 1.5f)
        {
            // An enemy army within 1.5 of the selected army becomes the defender and the selected
            // army the attacker. The encounter panel is filled with both sides' portraits and
            // counts, and pVp is set.
            movMan.bronaArmia = gameObject.GetComponent<Armia>();
            movMan.atakArmia = movMan.aktualnaArmia;
            movMan.panelSpotkania.gameObject.SetActive(true);
            for (int i = 0; i < jednostki.Length; i++)
            {
                movMan.armiaAtakujaca[i].sprite = movMan.aktualnaArmia.jednostki[i].typ.portret[movMan.aktualnaArmia.jednostki[i].frakcja];
                movMan.liczebnikAtak[i].text = "" + movMan.aktualnaArmia.jednostki[i].liczebność;
                movMan.armiaBroniaca[i].sprite = jednostki[i].typ.portret[jednostki[i].frakcja];
                movMan.liczebnikObrona[i].text = "" + jednostki[i].liczebność;
            }
            movMan.pVp = true;
        }
    }

}
