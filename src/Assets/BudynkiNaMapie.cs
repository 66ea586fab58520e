/*
 * A capturable map building such as a mine or an armoury. A player in range takes it by clicking
 * once its guard is dead; the building is then recoloured, the armoury stat bonus is given and
 * PrzejecieBudynku is called. Forest players with expansion can also pay wood to plant saplings
 * here, which raises their ecosystem. Expansion level 3 turns on a resource payout that Update
 * makes on a turn interval set by that ecosystem. In Start the armouries also raise the neutral
 * unit types' stats.
 */
using UnityEngine;

//--------------------------------------------------------
//---------Budynki które znajdują się w świecie-----------
//--------------------------------------------------------


public class BudynkiNaMapie : MonoBehaviour
{
    //jakie to budynek
    public string nazwa;

    /// <summary>
    /// Amount added on each payout for the named resources; any other name pays a fixed 250 gold
    /// instead.
    /// </summary>
    public int przychod;

    //gracz z kamerą w danej chwili
    public TurnAndGame manadzerTury;

    //czy dana jednostka jest w zasięgu interakcji
    public bool wZasiegu;

    /// <summary>
    /// Its alpha is set to half while licznik is above zero and to full otherwise.
    /// </summary>
    SpriteRenderer tenKolor;

    /// <summary>
    /// Update lowers it by frame time every frame.
    /// </summary>
    float licznik;


    /// <summary>
    /// Passed to PrzejecieBudynku of the player who takes the building.
    /// </summary>
    public int numerUGracza;

    /// <summary>
    /// Indexed by a player's numerGracza. Planting needs it true, and the armoury bonus is given
    /// only while it is false at the moment of capture.
    /// </summary>
    public bool[] aktywnyDlaGracza;

    public GameObject ramka;


    /// <summary>
    /// Capture is refused while this guard's zyje flag is set.
    /// </summary>
    public NeutralArmii mojStraznik;


    /// <summary>
    /// Update resets output to 1 whenever czasTrwania is 0.
    /// </summary>
    public int output;
    public int czasTrwania;

    //ekspansja leśna
    public bool zniszczenieDrzew;

    /// <summary>
    /// Prefab spawned for each planted sapling; it must carry a Sadzonka component.
    /// </summary>
    public GameObject dzewo;
    /// <summary>
    /// Counts the saplings planted here; Start sets it to 0.
    /// </summary>
    public int liczbaDrzew;

    public float losowanie1;
    public float losowanie2;

    public Vector3 pozycjaD;

    //efekt na ekosystemie
    public bool BonusInc;
    /// <summary>
    /// Index into gracze and into lasDrzewo, used for both the payout timing and the payout.
    /// </summary>
    int wlascicielBonusu;

    /// <summary>
    /// Turn of the last payout. While the bonus is off it tracks the current turn, so the first
    /// interval counts from when the bonus was turned on.
    /// </summary>
    public int zapisanaTura;

    public Wizja wizja;
    /// <summary>
    /// When set, Update hides the vision object on one frame, shows it again on the next and then
    /// clears the flag.
    /// </summary>
    public bool snap;

    public string tekst;
    // Start is called before the first frame update
    void Start()
    {
        output = 1;

        manadzerTury = FindObjectOfType<TurnAndGame>();

        tenKolor = GetComponent<SpriteRenderer>();

        // Every instance of an armoury adds its bonus to the shared neutral unit types again: +2
        // attack and +1 minimum damage, or +2 defence and +1 initiative. The inner bound comes
        // from row 0's name array, so every row needs at least that many entries.
        if(nazwa == "ZbrojowniaAtak")
        {
            for(int i = 0; i<manadzerTury.start.netural.typyJednostek.Length; i++)
            {
                for (int a = 0; a < manadzerTury.start.netural.typyJednostek[0].nazwa.Length; a++)
                {
                    manadzerTury.start.netural.typyJednostek[i].atak[a] = manadzerTury.start.netural.typyJednostek[i].atak[a] + 2;
                    manadzerTury.start.netural.typyJednostek[i].obrazeniaMin[a] = manadzerTury.start.netural.typyJednostek[i].obrazeniaMin[a] + 1;
                }
            }
        }else if(nazwa == "ZbrojowniaObrona")
        {
            for (int i = 0; i < manadzerTury.start.netural.typyJednostek.Length; i++)
            {
                for (int a = 0; a < manadzerTury.start.netural.typyJednostek[0].nazwa.Length; a++)
                {
                    manadzerTury.start.netural.typyJednostek[i].obrona[a] = manadzerTury.start.netural.typyJednostek[i].obrona[a] + 2;
                    manadzerTury.start.netural.typyJednostek[i].inicjatywa[a] = manadzerTury.start.netural.typyJednostek[i].inicjatywa[a] + 1;
                }
            }
        }

        liczbaDrzew = 0;


        zapisanaTura = 1;

        // Vision starts hidden until snap shows it.
        wizja.gameObject.SetActive(false);

        

        // Hint text that OnMouseEnter shows in the tutorial.
        tekst = "To jest kopalnia. Pokonaj strażników i zajmij ją żeby dawała ci stały przychód surowca";

    }

    public void ocieplenie()
    {
        zniszczenieDrzew = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (snap)
        {
            if (wizja.gameObject.activeSelf)
            {
                wizja.gameObject.SetActive(false);
            }else if(!wizja.gameObject.activeSelf)
            {
                wizja.gameObject.SetActive(true);
                snap = false;
            }
        }
        // Half alpha while licznik is running, full alpha after it.
        if(licznik>0)
        {
            tenKolor.color = new Color(tenKolor.color.r, tenKolor.color.g, tenKolor.color.b, 0.5f);
        }else
        {
            tenKolor.color = new Color(tenKolor.color.r, tenKolor.color.g, tenKolor.color.b, 1);
        }

        licznik -= Time.deltaTime;

        if(czasTrwania == 0)
        {
            output = 1;
        }

        // A payout happens when the turns since zapisanaTura equal 11 minus the owner's ecosystem.
        // Example: ecosystem 3 and zapisanaTura 1 pay at turn 9, and the next payout is then 8
        // turns later. The test is for equality, not for at least.
        if(BonusInc)
        {
            if(manadzerTury.aktualnaTura - zapisanaTura == 11 - manadzerTury.gracze[wlascicielBonusu].drzewka.lasDrzewo[wlascicielBonusu].ekosystem)
            {
                zapisanaTura = manadzerTury.aktualnaTura;

                // The resource is chosen by nazwa. Each branch returns, so nothing else in Update
                // runs on a payout frame.
                if (nazwa == "Drewno")
                {
                    manadzerTury.gracze[wlascicielBonusu].drewno += przychod;
                    return;
                }else if(nazwa == "Zelazo")
                {
                    manadzerTury.gracze[wlascicielBonusu].zelazo += przychod;
                    return;
                }else if(nazwa == "Krysztaly")
                {
                    manadzerTury.gracze[wlascicielBonusu].krysztaly += przychod;
                    return;
                }else if(nazwa == "Jasnostal")
                {
                    manadzerTury.gracze[wlascicielBonusu].jasnostal += przychod;
                    return;
                }else
                {
                    manadzerTury.gracze[wlascicielBonusu].złoto += 250;
                    return;
                }
            }
            

        }else
        {
            zapisanaTura = manadzerTury.aktualnaTura;
        }
    }

    private void OnMouseEnter()
    {
        // Shown only in the tutorial, and only until the kopalnia flag is set; klikniecie sets
        // that flag on any click.
        if(manadzerTury.samouczek && !manadzerTury.wzkazówki.kopalnia)
        {
            manadzerTury.wzkazówki.goOn(tekst);
        }
    }

    private void OnMouseExit()
    {
        manadzerTury.wzkazówki.shutUP();
    }

    private void OnMouseDown()
    {
        klikniecie();
    }

    /// <summary>
    /// Terrain objects overlapping the building are destroyed, so the building clears the ground
    /// under it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }

        if (collision.tag == "Teren")
        {
            Destroy(collision.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        }
    }

    public void klikniecie()
    {
        // Capture needs the clicking unit in range, no interface open and a dead guard.
        if (wZasiegu && !manadzerTury.movMan.interfejsOn && !mojStraznik.zyje)
        {
            //Jeżeli aktualny grupw jest Lasem i ma ekosystem oraz drzewo dla tego gracza jest aktywne
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las" &&
                manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].leśnaEkspansja > 0 &&
                aktywnyDlaGracza[manadzerTury.gracze[manadzerTury.aktualnyGracz].numerGracza])
            {
                // Level 1 costs 5 wood per sapling and higher levels cost 4. With too little wood
                // nothing is planted, but the code below still runs.
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].leśnaEkspansja == 1)
                {
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno >= 5)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= 5; //odejmuje koszt
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem += 1; //wzrost ekosystemu ekosystemu
                        liczbaDrzew++;

                        losowanie1 = UnityEngine.Random.Range(-2f, 2f);
                        losowanie2 = UnityEngine.Random.Range(-2f, 2f);

                        // The sapling lands at a random offset of up to 2 units on each axis
                        // around the frame.
                        pozycjaD = new Vector3(ramka.transform.position.x + losowanie1, ramka.transform.position.y + losowanie2, 0);

                        GameObject spawner = Instantiate(dzewo, pozycjaD, Quaternion.identity);

                        // Links the sapling back to this building.
                        spawner.GetComponent<Sadzonka>().miejsce = this.gameObject.GetComponent<BudynkiNaMapie>();//ustalenie miejsca
                    }
                }
                else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].leśnaEkspansja > 1)
                {
                    if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno >= 4)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= 4; //odejmuje koszt
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].ekosystem += 1; //wzrost ekosystemu ekosystemu
                        liczbaDrzew++;

                        losowanie1 = UnityEngine.Random.Range(-2f, 2f);
                        losowanie2 = UnityEngine.Random.Range(-2f, 2f);

                        pozycjaD = new Vector3(ramka.transform.position.x + losowanie1, ramka.transform.position.y + losowanie2, 0);

                        GameObject spawner = Instantiate(dzewo, pozycjaD, Quaternion.identity);

                        spawner.GetComponent<Sadzonka>().miejsce = this.gameObject.GetComponent<BudynkiNaMapie>();//ustalenie miejsca
                    }
                }

                // Checked after planting, so a level 3 forest player turns the bonus on with this
                // click and takes ownership of it even without wood.
                if (manadzerTury.gracze[manadzerTury.aktualnyGracz].drzewka.lasDrzewo[manadzerTury.aktualnyGracz].leśnaEkspansja == 3)
                {
                    BonusInc = true;
                    wlascicielBonusu = manadzerTury.aktualnyGracz; // the player whose forest pays the bonus
                }



            }

            bool przejety = aktywnyDlaGracza[manadzerTury.gracze[manadzerTury.aktualnyGracz].numerGracza]; // the armouries' bonus is given once, when taken
            // przejety is read before this call, so the armoury check below uses the state from
            // before this capture.
            manadzerTury.gracze[manadzerTury.aktualnyGracz].PrzejecieBudynku(numerUGracza);

            //Odpowiednie danie koloru gracza żeby wiadomo było kto położył budynek
            ramka.GetComponent<SpriteRenderer>().color = manadzerTury.gracze[manadzerTury.aktualnyGracz].kolorGracza;

            // An attack armoury gives +1 attack and +1 minimum damage to every unit type of the
            // taking player's capital, for each faction column.
            if (nazwa == "ZbrojowniaAtak" && !przejety)
            {
                for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek.Length; i++)
                {
                    for (int a = 0; a < manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[0].nazwa.Length; a++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[i].atak[a]++;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[i].obrazeniaMin[a]++;
                    }
                }
            }
            else if (nazwa == "ZbrojowniaObrona" && !przejety)
            {
                for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek.Length; i++)
                {
                    for (int a = 0; a < manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[0].nazwa.Length; a++)
                    {
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[i].obrona[a]++;
                        manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.mojeTypy.typyJednostek[i].predkosc[a]++;
                    }
                }
            }
        }

        // Set on any click, whether or not the capture happened, so the tutorial hint stops after
        // the first click.
        manadzerTury.wzkazówki.kopalnia = true;
    }
}
