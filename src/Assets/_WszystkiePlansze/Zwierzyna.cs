/*
 * Runs a three-phase defence level around the countdown ileZostalo, which starts at 6, drops by
 * one on each new turn and rises by one for each scouty army killed. When it first reaches 0, the
 * inwazyjna army appears, each built straznice entry switches on its widocznosc and pułapki
 * entries, and the countdown restarts at 6. When it reaches 0 again, inwazyjna gets random
 * reinforcements for each unbuilt pułapki entry and attacks the player's capital. The level is
 * lost if no player army is in that zone. Killing inwazyjna plays endDialog, and the win follows
 * once that dialog object is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zwierzyna : MonoBehaviour
{
    public GameObject panel;
    public GameObject[] widocznosc;
    public GameObject[] deadCzaszak;

    public Text[] blok1;
    public int[] armia1;
    public Text[] blok2;
    public int[] armia2;
    public Text[] blok3;
    public int[] armia3;

    public bool[] zablokowano;

    public Button nadchodza;

    public PrzejscieArmii[] scouty;
    public bool[] zwiekszenieScouty;

    public BudynkiPrzygody[] straznice;
    public BudynkiPrzygody[] pułapki;

    public int zapisanaTura;

    public TurnAndGame manadzerTury;

    public NeutralArmii inwazyjna;

    public int ileZostalo;

    bool faze2;

    bool faze3;

    public Wybory wybory;
    public Menu menu;
    bool bonusyPoczatkowe;

    public GameObject rzeczyDrugie;

    public Dialog wprowadzenie;
    bool wprowadzamy;

    public Dialog[] scoutDialogi;
    public Dialog tranzision;
    bool zmienianie;

    public Dialog[] rozwalenieDialogi;
    bool[] rozwalanie;
    public Dialog endDialog;

    bool zakonczenie;
    // Start is called before the first frame update
    void Start()
    {
        ileZostalo = 6;
        zapisanaTura = 0;
        nadchodza.onClick.AddListener(nadchodzaButton);
        inwazyjna.zyje = true;
        // rozwalanie is sized by rozwalenieDialogi but indexed over pułapki below, so the dialog
        // array needs at least as many entries as pułapki.
        rozwalanie = new bool[rozwalenieDialogi.Length];
    }

    // Update is called once per frame
    void Update()
    {
        if(!menu)
        {
            menu = FindObjectOfType<Menu>();
            menu.tutorial.isOn = false;
        }
        for(int i = 0; i < deadCzaszak.Length; i++)
        {
            // Indexes pułapki with deadCzaszak's indices, so pułapki needs at least that many
            // entries. Each deadCzaszak entry turns on once the pułapki entry with the same index
            // is built.
            if(deadCzaszak[i].activeSelf == false && pułapki[i].zbudowane == true)
            {
                deadCzaszak[i].gameObject.SetActive(true);
            }
        }
        // Each group is rolled only once. Random.Range with ints excludes the upper bound, so
        // armia1 gets 1 to 7, armia2 gets 2 to 5 and armia3 gets 3 to 4. Since none of these can
        // be 0, the first entry never asks for a reroll.
        if(armia1[0] == 0)
        {
            for (int i = 0; i < armia1.Length; i++)
            {
                armia1[i] = Random.Range(1, 8);
            }
        }
        if (armia2[0] == 0)
        {
            for (int i = 0; i < armia2.Length; i++)
            {
                armia2[i] = Random.Range(2, 6);
            }
        }
        if (armia3[0] == 0)
        {
            for (int i = 0; i < armia3.Length; i++)
            {
                armia3[i] = Random.Range(3, 5);
            }
        }

        // The loop is bound by armia1's length but indexes all three Text arrays plus armia2 and
        // armia3, so they need at least as many entries.
        for(int i = 0; i < armia1.Length; i++)
        {
            blok1[i].text = "" + armia1[i];
            blok2[i].text = "" + armia2[i];
            blok3[i].text = "" + armia3[i];
        }

        if(!wybory)
        {
            wybory = FindObjectOfType<Wybory>();
        }
        else
        {
            wybory.wyborFrakcji[0].gameObject.SetActive(false);
            wybory.brakWyboruRasy = true;
            wybory.nazwaIKolor.gameObject.SetActive(false);
        }
        if(!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
            // Runs only on the frame the manager is found. It sets supply to 50 and numerek to 2
            // for every army, and faction 2 for their units; the inner bound is army 0's unit
            // count for every army.
            manadzerTury.gracze[0].zaopatrzenieStolicy = 50;
            manadzerTury.opisFrakcji = true;
            for(int i = 0; i < manadzerTury.gracze[0].armieGracza.Length; i++)
            {
                manadzerTury.gracze[0].armieGracza[i].numerek = 2;
                for(int ii = 0; ii < manadzerTury.gracze[0].armieGracza[0].jednostki.Length; ii++)
                {
                    manadzerTury.gracze[0].armieGracza[i].jednostki[ii].frakcja = 2;
                }
            }
        }
        else
        {
            // The text is written before this frame's decrement, so it lags by a frame. Trace: at
            // turn 1 the stored turn 0 differs, so ileZostalo goes from 6 to 5. By turn 6 it
            // reaches 0 and phase two starts; with no scouty kills, phase three follows at turn
            // 12.
            manadzerTury.cele.objectiveText.text = "Pozostalo: " + (ileZostalo - 1);
            if(zapisanaTura != manadzerTury.aktualnaTura)
            {
                ileZostalo--;
                zapisanaTura = manadzerTury.aktualnaTura;
                // Each new turn sets snap on every scouty entry, so each one refreshes its wizja.
                for (int i = 0; i < scouty.Length; i++)
                {
                    scouty[i].snap = true;
                }
            }
        }
        if (manadzerTury.poczatekTury.activeSelf == false && manadzerTury.aktualnaTura == 1 && wprowadzamy == false)
        {
            wprowadzamy = true;
            wprowadzenie.uruchomDialog();
        }


        // bonusy adds to the stats each time it runs, so every time saved is set, another round of
        // bonuses stacks.
        if (manadzerTury.saved == true)   //Tu przesłaniaj dane o skillach
        {
            bonusy();
            manadzerTury.saved = false;
        }

        if(faze2 == true && zmienianie == false && manadzerTury.poczatekTury.activeSelf == false)
        {
            zmienianie = true;
            tranzision.uruchomDialog();
        }
        // This block resets ileZostalo to 6 in the same frame, so the phase three check below
        // cannot fire on the frame phase two begins.
        if (faze2 == false && ileZostalo <= 0)
        {
            ileZostalo = 6;
            inwazyjna.gameObject.SetActive(true);
            faze2 = true;
            rzeczyDrugie.gameObject.SetActive(true);

            for(int i = 0; i < straznice.Length; i++)
            {
                if(straznice[i].zbudowane)
                {
                    widocznosc[i].gameObject.SetActive(true);
                    pułapki[i].gameObject.SetActive(true);
                }
            }
            nadchodza.gameObject.SetActive(true);
        }
        if(faze2 == true && faze3 == false && ileZostalo <= 0)
        {
            // dodajJednostki(3 - i, ...) adds entry 0 to the level 3 unit, entry 1 to level 2 and
            // entry 2 to level 1; a built pułapki entry skips its whole group. Example: with
            // armia1 {4, 2, 6} and pułapki[0] unbuilt, 4, 2 and 6 are added to levels 3, 2 and 1.
            if(pułapki[0].zbudowane == false)
            {
                for(int i = 0; i < armia1.Length; i++)
                {
                    dodajJednostki(3 - i, armia1[i]);
                }
            }
            if (pułapki[1].zbudowane == false)
            {
                for (int i = 0; i < armia2.Length; i++)
                {
                    dodajJednostki(3 - i, armia2[i]);
                }
            }
            if (pułapki[2].zbudowane == false)
            {
                for (int i = 0; i < armia3.Length; i++)
                {
                    dodajJednostki(3 - i, armia3[i]);
                }
            }

            faze3 = true;
            for (int i = 0; i < straznice.Length; i++)
            {
                widocznosc[i].gameObject.SetActive(false);
            }
            nadchodza.gameObject.SetActive(false);
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.strefa.armiaJest)
            {
                inwazyjna.walki.ładowanie.gameObject.SetActive(true);
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.strefa.armiaJest) //Jeżeli armia gracza jest obecnie w tej strefie
                {
                    // Player units from the capital zone attack as numbers 0 upward and inwazyjna
                    // units defend as i + 5, so inwazyjna needs at least as many units as that
                    // army.
                    for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.jednostki.Length; i++) //Dla każdej atakującej
                    {
                        inwazyjna.walki.armiaAtakujaca[i] = manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.jednostki[i];
                        inwazyjna.walki.armiaAtakujaca[i].numerWWalce = i;
                        inwazyjna.walki.armiaBroniaca[i] = inwazyjna.jednostkiNeutralne[i];
                        inwazyjna.walki.armiaBroniaca[i].numerWWalce = i + 5;
                        inwazyjna.manadzerTury.walka = true;
                    }
                }
                inwazyjna.walki.atakuje = manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.gameObject;
                inwazyjna.walki.bruni = inwazyjna.gameObject;

                inwazyjna.muzyka.dzwiek(1);

                inwazyjna.walki.rozpoczecieWalki(inwazyjna.numerPola);
                inwazyjna.walki.miejsceWalki = inwazyjna.gameObject.transform;
                inwazyjna.panelSpotkania.SetActive(false);
            }
            else
            {
                manadzerTury.przegrales();
                manadzerTury.wynik.text = "Las został zdobyty";
            }
        }
        // After phase three, the level is lost on any frame with no player army in the capital
        // zone.
        if(faze3 == true && manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.strefa.armiaJest == false)
        {
            manadzerTury.przegrales();
            manadzerTury.wynik.text = "Las został zdobyty";
        }

        if(manadzerTury.manadzerWalki.walka == false && manadzerTury.manadzerWalki.podsumowanieWalki.activeSelf == false)
        {
            // Checked only outside battles with the summary closed. Each killed scouty entry plays
            // its dialog and adds one turn once, tracked by zwiekszenieScouty, which needs an
            // entry per scouty entry.
            for (int i = 0; i < scouty.Length; i++)
            {
                if (zwiekszenieScouty[i] == false && scouty[i].Ja.zyje == false)
                {
                    scoutDialogi[i].uruchomDialog();
                    ileZostalo++;
                    zwiekszenieScouty[i] = true;
                }
            }
        }
        if(inwazyjna.zyje == false && zakonczenie == false)
        {
            manadzerTury.manadzerWalki.podsumowanieWalki.SetActive(false);
            manadzerTury.manadzerWalki.przyciskOkay();
            endDialog.uruchomDialog();
            zakonczenie = true;
        }
        // Unity's null check is true once endDialog is destroyed or left unassigned, after which
        // wygrałes runs every frame.
        if(!endDialog)
        {
            manadzerTury.wygrałes();
            manadzerTury.wynik.text = "Udało ci się ocalić las!";
        }

        for(int i = 0; i < pułapki.Length; i++)
        {
            if(rozwalanie[i] == false && pułapki[i].zbudowane == true)
            {
                rozwalanie[i] = true;
                rozwalenieDialogi[i].uruchomDialog();
            }
        }

        manadzerTury.gracze[0].drzewka.gameObject.SetActive(false);
        manadzerTury.gracze[0].drzewka.ludzieDrzewo[0].morale = 5;
    }
    public void nadchodzaButton()
    {
        if(panel.activeSelf == true)
        {
            panel.gameObject.SetActive(false);
        }
        else
        {
            panel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Adds ile only to the first unit with the given level, leaving the loop by setting i to the
    /// length; with no match, nothing changes.
    /// </summary>
    void dodajJednostki(int poziom, int ile)
    {
        for(int i = 0; i < inwazyjna.jednostkiNeutralne.Length; i++)
        {
            if(inwazyjna.jednostkiNeutralne[i].poziomJednostki == poziom)
            {
                inwazyjna.jednostkiNeutralne[i].liczebność += ile;
                i = inwazyjna.jednostkiNeutralne.Length;
            }
        }
    }

    /// <summary>
    /// For every unit type, entry 2 of atak and obrona grows by twice the hero's value; for
    /// example, a hero atak of 3 adds 6. An inteligencja of 4 or more adds 25 to type 0's kryt[2],
    /// and a zarzadzanie of 4 or more lowers type 2's koszt[2] by 150.
    /// </summary>
    public void bonusy()
    {
        for (int i = 0; i < manadzerTury.gracze[0].typy.typyJednostek.Length; i++)
        {
            manadzerTury.gracze[0].typy.typyJednostek[i].atak[2] += 2 * manadzerTury.gracze[0].mojBohater.atak;
            manadzerTury.gracze[0].typy.typyJednostek[i].obrona[2] += 2 * manadzerTury.gracze[0].mojBohater.obrona;
        }
        if (manadzerTury.gracze[0].mojBohater.inteligencja >= 4)
        {
            manadzerTury.gracze[0].typy.typyJednostek[0].kryt[2] += 25;
        }
        if (manadzerTury.gracze[0].mojBohater.zarzadzanie >= 4)
        {
            manadzerTury.gracze[0].typy.typyJednostek[2].koszt[2] -= 150;
        }
    }
}
