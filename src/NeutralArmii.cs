/*
 * A neutral army on the map. On Start it borrows the shared encounter UI and managers from
 * SzkieletNeutral, rolls a faction and, unless Nielosuj is set, sizes its stacks from the
 * zaopatrzenie budget. Hovering fills the army status panel. Clicking while an Armia is in trigger
 * range opens the encounter panel, and the shared fight button hands both sides to PrzyciskDoBoju,
 * which starts the battle after a short delay. Update rebinds unit types and grows the stacks once
 * on every fifth turn after turn five.
 */
using UnityEngine;
using UnityEngine.UI;

public class NeutralArmii : MonoBehaviour
{
    public OddziałJednostek[] jednostkiNeutralne;
    public GameObject panelSpotkania;
    public Image[] jednostkaAtakujacy;
    public Image[] jednostkaBroniacy;
    public Button walka;
    public Button anulujWalki;
    public bool jestemAtakowany;
    public Armia atakującaArmia;

    public SpriteRenderer widokNaMapie;
    public bool wZasiegu;
    public Armia armiaWZasiegu;

    public Typy global;
    public int numerek;

    public int numerPola;
    public ManadzerWalki walki;
    public MusicManadzer muzyka;
    public TurnAndGame manadzerTury;

    public bool zyje;

    public int zaopatrzenie;
    public int liczbaOddziałow;
    public bool brakWzrostu;
    public bool zablokowanaFrakcja;

    /// <summary>
    /// Scratch values for the sizing in Start; liczbaPodzielona stays 0 when a branch skips
    /// assigning it, and the later checks turn that 0 into 1.
    /// </summary>
    private int ogolnaLiczba;
    private int liczbaPodzielona;
    /// <summary>
    /// Latch so that growth runs once per qualifying turn rather than on every frame of that turn.
    /// </summary>
    private bool wzrost;
    public SzkieletNeutral szkielet;
    public string tekst;
    public bool obrot;
    public bool Nielosuj;

    public int clusster;

    void Start()
    {
        manadzerTury = FindObjectOfType<TurnAndGame>();
        szkielet = FindObjectOfType<SzkieletNeutral>();

        // The panel, portrait images and buttons come from the single SzkieletNeutral, so all
        // neutral armies share them; jednostkaBroniacy and both skeleton arrays must be at least
        // as long as jednostkaAtakujacy.
        panelSpotkania = szkielet.panelSpotkania;
        for (int a = 0; a < jednostkaAtakujacy.Length; a++)
        {
            jednostkaAtakujacy[a] = szkielet.jednostkaAtakujacy[a];
            jednostkaBroniacy[a] = szkielet.jednostkaBroniacy[a];
        }
        walka = szkielet.walka;
        anulujWalki = szkielet.anulujWalki;

        global = szkielet.global;
        walki = szkielet.walki;
        muzyka = szkielet.muzyka;
        manadzerTury = szkielet.manadzerTury;

        widokNaMapie = this.GetComponent<SpriteRenderer>();
        
        // Every neutral army adds handlers to the same shared buttons, so one click calls doBoju
        // or wyjscieZeSpotkania on all of them; doBoju's wZasiegu and jestemAtakowany guard limits
        // the battle to the army that was clicked.
        anulujWalki.onClick.AddListener(wyjscieZeSpotkania);
        walka.onClick.AddListener(doBoju);

        if (!Nielosuj) {
            if (!zablokowanaFrakcja)
            {
                // Integer Random.Range excludes its upper bound, so the faction is 0, 1 or 2;
                // zablokowanaFrakcja keeps the editor value instead.
                numerek = UnityEngine.Random.Range(0, 3);
            }
            for (int a = 0; a < jednostkiNeutralne.Length; a++)
            {
                jednostkiNeutralne[a].poziomJednostki = 0;
                jednostkiNeutralne[a].typy = global;
                jednostkiNeutralne[a].typZero = global.typZero;
                jednostkiNeutralne[a].manadzertury = FindObjectOfType<TurnAndGame>();
                jednostkiNeutralne[a].AIkontrolled = true;
            }

            // Each tier divides a share of zaopatrzenie by a unit type's supply cost for the
            // rolled faction; the divisions are integer, and zaokraglanie returns a non-negative
            // int unchanged.
            if (zaopatrzenie < 15)
            {
                // Subtracting the remainder before dividing is integer division: zaopatrzenie 12
                // at cost 2 gives 6.
                ogolnaLiczba = (zaopatrzenie - zaopatrzenie % global.typyJednostek[0].zaopatrzenie[numerek]) / global.typyJednostek[0].zaopatrzenie[numerek];
                if (ogolnaLiczba == 0)
                {
                    ogolnaLiczba = 1;
                }
                // Every used stack first gets level 1 and one unit, which is what remains when the
                // total is below the stack count.
                for (int a = 0; a < liczbaOddziałow; a++)
                {
                    jednostkiNeutralne[a].poziomJednostki = 1;
                    jednostkiNeutralne[a].liczebność = 1;
                }

                if (ogolnaLiczba >= liczbaOddziałow)
                {
                    // Stack 2 takes half the total, rounded down, and the rest is split over the
                    // other stacks: a total of 6 with 3 stacks gives stack 2 three units, then (3
                    // - 3 % 2) / 2 = 1 for each other stack. The loop writes to every entry except
                    // index 2, and the array needs at least three entries.
                    jednostkiNeutralne[2].liczebność = (ogolnaLiczba - ogolnaLiczba % 2) / 2;
                    if (liczbaOddziałow > 1)
                    {
                        liczbaPodzielona = (ogolnaLiczba - jednostkiNeutralne[2].liczebność - ((ogolnaLiczba - jednostkiNeutralne[2].liczebność) % (liczbaOddziałow - 1))) / (liczbaOddziałow - 1);
                    }
                    if (liczbaPodzielona == 0)
                    {
                        liczbaPodzielona = 1;
                    }
                    for (int a = 0; a < jednostkiNeutralne.Length; a++)
                    {
                        if (a != 2)
                        {
                            jednostkiNeutralne[a].liczebność = liczbaPodzielona;
                        }
                    }
                }


            }

            else if (zaopatrzenie < 30)
            {
                // Half the budget buys level 1 units for stack 0, and the other half buys level 2
                // units split over the remaining stacks: zaopatrzenie 20, costs 3 and 5, and three
                // stacks give 10 / 3 = 3 units in stack 0 and 10 / 5 = 2, so one unit each in
                // stacks 1 and 2.
                ogolnaLiczba = (zaopatrzenie / 2) / global.typyJednostek[0].zaopatrzenie[numerek];
                if (zaokraglanie(ogolnaLiczba) == 0)
                {
                    ogolnaLiczba = 1;
                }

                jednostkiNeutralne[0].liczebność = zaokraglanie(ogolnaLiczba);
                jednostkiNeutralne[0].poziomJednostki = 1;


                ogolnaLiczba = (zaopatrzenie / 2) / global.typyJednostek[1].zaopatrzenie[numerek];
                if (liczbaOddziałow > 1)
                {
                    liczbaPodzielona = (zaokraglanie(ogolnaLiczba) / (liczbaOddziałow - 1));
                }
                if (zaokraglanie(liczbaPodzielona) == 0)
                {
                    liczbaPodzielona = 1;
                }


                for (int a = 1; a < liczbaOddziałow; a++)
                {

                    jednostkiNeutralne[a].liczebność = zaokraglanie(liczbaPodzielona);
                    jednostkiNeutralne[a].poziomJednostki = 2;
                }
            }
            else if (zaopatrzenie < 50)
            {
                // A quarter of the budget goes to level 1 in stack 0, a quarter to level 3 at the
                // type 2 cost in stack 1, and the rest to level 2 stacks from index 2 onward.
                ogolnaLiczba = (zaopatrzenie / 4) / global.typyJednostek[0].zaopatrzenie[numerek];
                if (zaokraglanie(ogolnaLiczba) == 0)
                {
                    ogolnaLiczba = 1;
                }
                jednostkiNeutralne[0].poziomJednostki = 1;
                jednostkiNeutralne[0].liczebność = zaokraglanie(ogolnaLiczba);

                ogolnaLiczba = (zaopatrzenie / 4) / global.typyJednostek[2].zaopatrzenie[numerek];
                if (zaokraglanie(ogolnaLiczba) == 0)
                {
                    ogolnaLiczba = 1;
                }
                jednostkiNeutralne[1].poziomJednostki = 3;
                jednostkiNeutralne[1].liczebność = zaokraglanie(ogolnaLiczba);


                // This half is zaopatrzenie / 2 minus the odd remainder, so 41 gives 20 - 1 = 19
                // before dividing by the cost.
                ogolnaLiczba = ((zaopatrzenie / 2) - (zaopatrzenie % 2)) / global.typyJednostek[1].zaopatrzenie[numerek];
                if (liczbaOddziałow > 2)
                {
                    liczbaPodzielona = (zaokraglanie(ogolnaLiczba) / (liczbaOddziałow - 2));
                }
                if (zaokraglanie(liczbaPodzielona) == 0)
                {
                    liczbaPodzielona = 1;
                }


                for (int a = 2; a < liczbaOddziałow; a++)
                {
                    jednostkiNeutralne[a].liczebność = zaokraglanie(liczbaPodzielona);
                    jednostkiNeutralne[a].poziomJednostki = 2;
                }
            }

            else if (zaopatrzenie >= 50)
            {
                // Same split as the previous tier, except stack 1 becomes level 2 at the type 1
                // cost and the later stacks become level 3 at the type 2 cost.
                ogolnaLiczba = (zaopatrzenie / 4) / global.typyJednostek[0].zaopatrzenie[numerek];
                if (zaokraglanie(ogolnaLiczba) == 0)
                {
                    ogolnaLiczba = 1;
                }
                jednostkiNeutralne[0].poziomJednostki = 1;
                jednostkiNeutralne[0].liczebność = zaokraglanie(ogolnaLiczba);

                ogolnaLiczba = (zaopatrzenie / 4) / global.typyJednostek[1].zaopatrzenie[numerek];
                if (zaokraglanie(ogolnaLiczba) == 0)
                {
                    ogolnaLiczba = 1;
                }
                jednostkiNeutralne[1].poziomJednostki = 2;
                jednostkiNeutralne[1].liczebność = zaokraglanie(ogolnaLiczba);


                ogolnaLiczba = ((zaopatrzenie / 2) - (zaopatrzenie % 2)) / global.typyJednostek[2].zaopatrzenie[numerek];

                if (liczbaOddziałow > 2)
                {
                    liczbaPodzielona = (zaokraglanie(ogolnaLiczba) / (liczbaOddziałow - 2));
                }

                if (zaokraglanie(liczbaPodzielona) == 0)
                {
                    liczbaPodzielona = 1;
                }


                for (int a = 2; a < liczbaOddziałow; a++)
                {
                    jednostkiNeutralne[a].liczebność = zaokraglanie(liczbaPodzielona);
                    jednostkiNeutralne[a].poziomJednostki = 3;
                }
            }
        }

        // Faction and AI control are set even when Nielosuj kept the preset stacks.
        for (int a = 0; a < jednostkiNeutralne.Length; a++) {
            jednostkiNeutralne[a].frakcja = numerek;
            jednostkiNeutralne[a].AIkontrolled = true;
        }



        // These lookups replace the references just copied from the skeleton.
        walki = FindObjectOfType<ManadzerWalki>();
        muzyka = FindObjectOfType<MusicManadzer>();
        manadzerTury = FindObjectOfType<TurnAndGame>();
        zyje = true;
        tekst = "Tak to ja przeciwnik, podejdź i kliknij mnie";

    }

    void Update()
    {
        // Types and AI control are reapplied every frame, so a change to szkielet.global reaches
        // all stacks.
        global = szkielet.global;
        for (int a = 0; a < jednostkiNeutralne.Length; a++)
        {
            jednostkiNeutralne[a].typy = global;
            jednostkiNeutralne[a].AIkontrolled = true;
        }
        // An Armia whose aktywnosc flag turns false stops counting as in range.
        if (armiaWZasiegu)
        {
            if (armiaWZasiegu.aktywnosc == false)
            {
                armiaWZasiegu = null;
                wZasiegu = false;
            }
        }

        // Growth fires on turns 10, 15, 20 and so on; wzrost stops it repeating within that turn
        // and is cleared once the turn is no longer a multiple of 5.
        if (manadzerTury.aktualnaTura % 5 == 0 & !wzrost & manadzerTury.aktualnaTura > 5 & !brakWzrostu)
        {
            for (int a = 0; a < jednostkiNeutralne.Length; a++)
            {
                if (jednostkiNeutralne[a].poziomJednostki != 0 &zyje) 
                {
                    // Only levelled stacks of a living army grow: 9 becomes 10, 10 becomes 12, and
                    // 30 becomes 33.
                    if (jednostkiNeutralne[a].liczebność < 10)
                    {
                        jednostkiNeutralne[a].liczebność++;
                    }
                    else if (jednostkiNeutralne[a].liczebność < 30)
                    {
                        jednostkiNeutralne[a].liczebność += 2;
                    }
                    else
                    {
                        jednostkiNeutralne[a].liczebność += 3;
                    }
                }
            }
            wzrost = true;
        }
        else if (manadzerTury.aktualnaTura % 5 != 0)
        {
            wzrost = false;
        }
    }
    private void OnMouseDown()
    {
        klikniecie();
    }
    private void OnMouseEnter()
    {

        // The hover panel shows only while the current army is not moving and no battle is
        // running; portretyArmii and przedziałyArmii need one entry per neutral stack.
        if (!manadzerTury.movMan.aktualnaArmia.isMoving)
        {
            if (!manadzerTury.walka)
            {

                manadzerTury.movMan.statusArmii.gameObject.SetActive(true);
                for (int a = 0; a < jednostkiNeutralne.Length; a++)
                {

                    manadzerTury.movMan.portretyArmii[a].sprite = jednostkiNeutralne[a].typ.portret[jednostkiNeutralne[a].frakcja];
                    manadzerTury.movMan.przedziałyArmii[a].text = manadzerTury.movMan.przedziałyLiczbowe(jednostkiNeutralne[a].liczebność);
                }
            }
        }
        // The tutorial hint shows while samouczek is on, until leaving or accepting an encounter
        // sets przeciwnik.
        if (manadzerTury.wzkazówki.przeciwnik == false && manadzerTury.samouczek == true)
        {
            manadzerTury.wzkazówki.goOn(tekst);
        }
    }
    private void OnMouseExit()
    {
        if (manadzerTury.movMan.statusArmii.gameObject.activeSelf)
        {
            manadzerTury.movMan.statusArmii.gameObject.SetActive(false);
        }
        manadzerTury.wzkazówki.shutUP();

    }
    /// <summary>
    /// Only colliders tagged Interakcja count, and the Armia is looked up in the collider's
    /// parents.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Interakcja")
        {
            wZasiegu = true;
            armiaWZasiegu = collision.gameObject.GetComponentInParent<Armia>();
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Interakcja")
        {
            wZasiegu = false;
            armiaWZasiegu = null;
            // Leaving range also forgets the attacker chosen by klikniecie.
            atakującaArmia = null;
        }
    }

    public void wyjscieZeSpotkania()
    {
        // Closes the encounter, restores the map interface through the movement manager reached
        // via the first stack, and clears the army on the fight button.
        panelSpotkania.gameObject.SetActive(false);
        jednostkiNeutralne[0].manadzertury.movMan.ujawnienieInterfejsów();
        walka.gameObject.GetComponent<PrzyciskDoBoju>().armia = null;
        muzyka.dzwiek(3);
        jestemAtakowany = false;
        manadzerTury.wzkazówki.przeciwnik = true;
    }
    public void doBoju()
    {
        // Works only outside PvP and only for the army clicked while in range; the copy indexes
        // atakującaArmia.jednostki and the button arrays by this army's stack count.
        if (!manadzerTury.movMan.pVp)
        {
            PrzyciskDoBoju przyciskDoBoju = walka.gameObject.GetComponent<PrzyciskDoBoju>();
            if (wZasiegu == true && jestemAtakowany == true)
            {
                przyciskDoBoju.armia = this.gameObject.GetComponent<NeutralArmii>();
                for (int i = 0; i < jednostkiNeutralne.Length; i++)
                {
                    przyciskDoBoju.stronaBroniaca[i] = jednostkiNeutralne[i];
                    przyciskDoBoju.stronaAtakujaca[i] = atakującaArmia.jednostki[i];

                }
                // The battle itself starts in PrzyciskDoBoju.Update once licznik, set to 0.5 s
                // here, runs out.
                przyciskDoBoju.go = true;
                przyciskDoBoju.licznik = 0.5f;

                // odPrawejDoLewej is only ever set to true here.
                if (obrot)
                {
                    walki.odPrawejDoLewej = true;
                }

                // The battle start point is placed at the attacker's map position.
                walki.miejsceZaczecia.transform.position = atakującaArmia.gameObject.transform.position;
            }
        }
        manadzerTury.wzkazówki.przeciwnik = true;
    }

    /// <summary>
    /// Adds 0.5 and truncates toward zero: 2.4 gives 2, 2.5 gives 3, and -1.7 gives -1.
    /// </summary>
    public int zaokraglanie(float liczba)
    {
        liczba = liczba + 0.5f;
        return (int)liczba;
    }

    public void klikniecie()
    {

        // Does nothing without an Armia in trigger range; when one is there, it becomes the
        // attacker.
        if (wZasiegu == true)
        {
            Debug.Log("Click sound");
            atakującaArmia = armiaWZasiegu;
            for (int a = 0; a < atakującaArmia.jednostki.Length; a++)
            {
                // Attacker portraits use the attacker's numerek, and defender portraits use this
                // army's; jednostkaAtakujacy needs one entry per attacking stack.
                jednostkaAtakujacy[a].sprite = atakującaArmia.jednostki[a].typ.portret[atakującaArmia.numerek];
                jednostkaAtakujacy[a].GetComponentInChildren<Text>().text = "" + atakującaArmia.jednostki[a].liczebność;
            }
            for (int b = 0; b < jednostkiNeutralne.Length; b++)
            {
                jednostkaBroniacy[b].sprite = jednostkiNeutralne[b].typ.portret[numerek];
                jednostkaBroniacy[b].GetComponentInChildren<Text>().text = "" + jednostkiNeutralne[b].liczebność;
            }
            panelSpotkania.gameObject.SetActive(true);
            walka.gameObject.GetComponent<PrzyciskDoBoju>().armia = this.gameObject.GetComponent<NeutralArmii>();
            muzyka.dzwiek(3);
            // This flag is what lets doBoju proceed.
            jestemAtakowany = true;

        }

    }
}
