/*
 * Runs one square of the battle grid. Each frame, Update measures the square's distance from the
 * active unit in manadzerWalki and recolours it to show whether that unit can move there, draws a
 * frame around the active unit and its valid targets, and keeps the occupant reference current.
 * OnMouseDown sends a click to one of several actions in priority order: stat panel, move, attack
 * or heal. A move happens in two steps: klikniecie sets the target flags, and a later Update
 * teleports the unit once the małyTeleport marker reports jest. The trigger callbacks and
 * wyczyscMnie link or unlink a unit and its square in both directions.
 */
using UnityEngine;
using TMPro;

public class KratkaWalki : MonoBehaviour
{
    public ManadzerWalki manadzerWalki;
    /// <summary>
    /// Occupancy state: "Pusta" when free, otherwise "Atak" or "Obrona" depending on the occupant's
    /// numerWWalce.
    /// </summary>
    public string statusKratki;
	public OddziałJednostek jednostkaNaKratce;
    /// <summary>
    /// Marker used for the move: klikniecie sets its target flag, and Update finishes the move when
    /// its jest flag becomes true.
    /// </summary>
    public ZnacznikWalki małyTeleport;
    public Color aktywnyKolor, brakKoloru, zwiazanieKolor, zasiegowe;
    /// <summary>
    /// Per-axis absolute offset between the active unit and this square; z is always forced to 0 so
    /// only the 2D plane counts.
    /// </summary>
    public Vector3 dystans;
    public float odleglosc;
    /// <summary>
    /// Recomputed every frame; true when the active unit could move here. OnMouseDown and
    /// OnMouseEnter rely on it.
    /// </summary>
    public bool wZasiegu;
    /// <summary>
    /// True when the active unit is engaged and this square is at least 1.5 from the engaging unit,
    /// so moving here counts as breaking away and costs damage in klikniecie.
    /// </summary>
    public bool zwiazane;
    float odlegloscCelu;
    Vector3 vectorCelu;
    public float obrazenia;
    /// <summary>
    /// Scratch value for the excess HP that leczonko trims and partly restores.
    /// </summary>
    int pomocy;

    public GameObject Ramka;
    public Color kolorAktualna, kolorCel;
    

    int faktycznaPredkosc;

    void Start()
    {
        // Start is the only place the manager is looked up, so every other method assumes a
        // ManadzerWalki exists in the scene.
        manadzerWalki = FindObjectOfType<ManadzerWalki>();
		statusKratki = "Pusta";
    }

    void Update()
    {
        // Range colouring is skipped while the active unit has poziomJednostki 0.
        if (statusKratki != "None" && manadzerWalki.obecnaJednostka.poziomJednostki != 0)
        {
            // Both flags are reset every frame so stale values from the previous active unit never
            // carry over.
            wZasiegu = false;
            zwiazane = false;
            // Base speed comes from the unit type's per-faction table, indexed by the unit's
            // frakcja.
            faktycznaPredkosc = manadzerWalki.obecnaJednostka.typ.predkosc[manadzerWalki.obecnaJednostka.frakcja];
            // Faction speed bonuses only apply to units not controlled by AI.
            if (manadzerWalki.obecnaJednostka.AIkontrolled == false)
            {
                if (manadzerWalki.manadzerTury.gracze[manadzerWalki.obecnaJednostka.numerGracza].frakcja == "Ludzie")
                {
                    // Human morale adds between -2 and +2 to speed (see faktycznyModyfikator).
                    faktycznaPredkosc += faktycznyModyfikator();
                }
                
                    if (manadzerWalki.manadzerTury.gracze[manadzerWalki.obecnaJednostka.numerGracza].frakcja == "Mroczni" && manadzerWalki.manadzerTury.gracze[manadzerWalki.obecnaJednostka.numerGracza].drzewka.mroczniDrzewo[manadzerWalki.obecnaJednostka.numerGracza].bezwladnoscDuszy > 0)
                    {
                        // Dark-faction units gain wartoscBezwladnosci only while bezwladnoscDuszy
                        // is positive.
                        faktycznaPredkosc += manadzerWalki.manadzerTury.gracze[manadzerWalki.obecnaJednostka.numerGracza].drzewka.mroczniDrzewo[manadzerWalki.obecnaJednostka.numerGracza].wartoscBezwladnosci();
                    }
                
            }
            // The two branches compute an absolute difference per axis, which keeps dystans
            // non-negative.
            if (manadzerWalki.obecnaJednostka.transform.position.x >= transform.position.x)
            {
                dystans.x = manadzerWalki.obecnaJednostka.transform.position.x - transform.position.x;
            }
            else
            {
                dystans.x = transform.position.x - manadzerWalki.obecnaJednostka.transform.position.x;
            }

            if (manadzerWalki.obecnaJednostka.transform.position.y >= transform.position.y)
            {
                dystans.y = manadzerWalki.obecnaJednostka.transform.position.y - transform.position.y;
            }
            else
            {
                dystans.y = transform.position.y - manadzerWalki.obecnaJednostka.transform.position.y;
            }
            dystans.z = 0;
            // Euclidean distance in the grid plane. Example: unit at (0,0) and square at (3,4)
            // gives 5, reduced to 4.9 by the 0.1 tolerance, so a speed of 5 reaches the square and
            // a speed of 4 does not.
            odleglosc = dystans.magnitude;
            // The 0.1 tolerance stops float error from excluding squares that sit exactly at the
            // speed limit.
            odleglosc -= 0.1f;
            if (manadzerWalki.obecnaJednostka.zwiazanieWalka == true)
            {
                // Engagement is only re-evaluated when movement or the attack phase is not active;
                // otherwise zwiazane keeps the false set above.
                if (manadzerWalki.poruszanie == false || manadzerWalki.fazaAtaku == false)
                {
                    vectorCelu.x = transform.position.x - manadzerWalki.obecnaJednostka.wiazacaJednostka.transform.position.x;
                    vectorCelu.y = transform.position.y - manadzerWalki.obecnaJednostka.wiazacaJednostka.transform.position.y;
                    vectorCelu.z = 0;
                    odlegloscCelu = vectorCelu.magnitude;
                    // Squares within 1.5 of the engaging unit (adjacent ones) stay free to enter.
                    // Farther squares mean breaking away.
                    if (odlegloscCelu < 1.5f)
                    {
                        zwiazane = false;
                    }
                    else
                    {
                        zwiazane = true;
                    }
                }
            }
            // Squares are greyed out as unreachable whenever a move or attack phase is running,
            // whatever the distance.
            if (odleglosc > faktycznaPredkosc || manadzerWalki.poruszanie || manadzerWalki.fazaAtaku)
            {
                 
                gameObject.GetComponent<SpriteRenderer>().color = brakKoloru;
                wZasiegu = false;
            }
            else
            {
                // Reachable squares that would break an engagement get a separate colour, which
                // warns that the move costs HP.
                if (zwiazane == true)
                {
                    gameObject.GetComponent<SpriteRenderer>().color = zwiazanieKolor;
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().color = aktywnyKolor;
                }
                wZasiegu = true;
            }
        }
        // Second half of a move started by klikniecie: the unit is placed on this square, linked
        // as its occupant, and the turn is closed.
        if (małyTeleport.jest == true)
        {
            // Both marker flags are cleared first so the teleport runs only once per move.
            małyTeleport.jest = false;
            małyTeleport.target = false;
            manadzerWalki.obecnaJednostka.gameObject.transform.position = gameObject.transform.position;
            jednostkaNaKratce = manadzerWalki.obecnaJednostka;
            if (manadzerWalki.obecnaJednostka.numerWWalce > 4)
            {
                // Same split as OnTriggerEnter2D: numerWWalce above 4 marks the square "Obrona",
                // other values mark it "Atak".
                statusKratki = "Obrona";
            }
            else
            {
                statusKratki = "Atak";
            }
            manadzerWalki.poruszanie = false;
            // The unit's range object is re-enabled and rescanned from the new position before
            // koniecTury, so its target list matches where the unit now stands.
            manadzerWalki.obecnaJednostka.zasieg.gameObject.SetActive(true);
                manadzerWalki.obecnaJednostka.zasieg.skanowanieTerenu();
            manadzerWalki.koniecTury();
        }
      
        // In the attack phase, occupied squares whose unit appears in the active unit's numeryCeli
        // get a target-coloured frame.
        if (statusKratki != "Pusta" && manadzerWalki.fazaAtaku == true && manadzerWalki.obecnaJednostka != jednostkaNaKratce)
        {
            for (int i = 0; i < manadzerWalki.obecnaJednostka.zasieg.numeryCeli.Length; i++)
            {
                if (manadzerWalki.obecnaJednostka.zasieg.numeryCeli[i] == jednostkaNaKratce.numerWWalce)
                {
                    Ramka.gameObject.SetActive(true);
                    Ramka.GetComponent<SpriteRenderer>().color = kolorCel;
                }
            }
        }
        else if (statusKratki != "Pusta" && manadzerWalki.obecnaJednostka.numerWWalce == jednostkaNaKratce.numerWWalce)
        {
            Ramka.gameObject.SetActive(true);
            Ramka.GetComponent<SpriteRenderer>().color = kolorAktualna;
        }
        else
        {
            
            Ramka.gameObject.SetActive(false);

        }

        // Every fifth frame the occupant is dropped if it has no HP left or has moved more than
        // 0.5 away from this square's centre.
        if (Time.frameCount % 5 == 0 && jednostkaNaKratce)
        {
            if (jednostkaNaKratce.zycko <= 0 || manadzerWalki.manadzerTury.obliczanieOdleglosci(jednostkaNaKratce.transform.position, gameObject.transform.position) > 0.5f)
            {
                statusKratki = "Pusta";
                jednostkaNaKratce = null;
            }
        }

        // While an empty reachable square is hovered (odKogo), every square more than 0.5 and less
        // than zasieg + 0.5 from it is tinted. This previews the attack range from that spot, and
        // it runs after the range colouring so the tint wins for this frame.
        if (manadzerWalki.zasiegAtaku == true && manadzerWalki.manadzerTury.obliczanieOdleglosci(gameObject.transform.position, manadzerWalki.odKogo.transform.position) < (manadzerWalki.obecnaJednostka.zasieg.zasieg + 0.5f) && manadzerWalki.manadzerTury.obliczanieOdleglosci(gameObject.transform.position, manadzerWalki.odKogo.transform.position) > 0.5f && manadzerWalki.obecnaJednostka.AIkontrolled == false)
        {
            gameObject.GetComponent<SpriteRenderer>().color = zasiegowe;
        }
        // When the battle signals zniszczenie, each square hides the shared status panel and
        // destroys itself.
        if (manadzerWalki.zniszczenie == true)
        {
            manadzerWalki.statusGraf.gameObject.SetActive(false);
            Destroy(gameObject);
        }
        // Also unlinks the unit's own back-reference to this square, which the check above does
        // not do.
        if (jednostkaNaKratce && Time.frameCount % 5 == 0 && jednostkaNaKratce.zycko < 0)
        {
            jednostkaNaKratce.obecnaKratka = null;
            jednostkaNaKratce = null;
            statusKratki = "Pusta";
        }
    }
    
    /// <summary>
    /// The branches are checked in order and each one returns, so a click triggers at most one
    /// action. Most of them are blocked while the unit info panel is open.
    /// </summary>
    public void OnMouseDown()
    {
        // Shift-click on an occupied square shows the occupant's stats in the capital's info panel
        // and does nothing else.
        if (Input.GetKey(KeyCode.LeftShift) && jednostkaNaKratce && jednostkaNaKratce.poziomJednostki != 0)
        {
            // Base stats are read from the type's per-faction arrays, then faction bonuses are
            // added below.
            int atak = jednostkaNaKratce.typ.atak[jednostkaNaKratce.frakcja];
            int obrona = jednostkaNaKratce.typ.obrona[jednostkaNaKratce.frakcja];
            int predkosc = jednostkaNaKratce.typ.predkosc[jednostkaNaKratce.frakcja];
            int inicjatywa = jednostkaNaKratce.typ.inicjatywa[jednostkaNaKratce.frakcja];
            int obrazeniaMin = jednostkaNaKratce.typ.obrazeniaMin[jednostkaNaKratce.frakcja];
            int obrazeniaMaks = jednostkaNaKratce.typ.obrazeniaMaks[jednostkaNaKratce.frakcja];
            int kryt = jednostkaNaKratce.typ.kryt[jednostkaNaKratce.frakcja];
            int zycie = jednostkaNaKratce.typ.zycie[jednostkaNaKratce.frakcja];
            int koszt = jednostkaNaKratce.typ.koszt[jednostkaNaKratce.frakcja];
            


            if (manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].frakcja == "Ludzie" && !jednostkaNaKratce.AIkontrolled)
            {
                int bonusMorale;
                int modyfikator = 0;
                // Morale above 5 gives a positive bonus. At 5 or below the same formula gives zero
                // or a negative one.
                if (manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.ludzieDrzewo[manadzerWalki.manadzerTury.aktualnyGracz].morale > 5)
                {
                    bonusMorale = manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.ludzieDrzewo[jednostkaNaKratce.numerGracza].morale - 5;
                }
                else
                {
                    bonusMorale = manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.ludzieDrzewo[jednostkaNaKratce.numerGracza].morale - 5;
                }
                // This modifier is computed from the active unit's player (faktycznyModyfikator),
                // not from the clicked unit.
                modyfikator = faktycznyModyfikator();
                predkosc = predkosc + modyfikator;
                inicjatywa = inicjatywa + modyfikator;
                zycie = zycie + bonusMorale;
                // Each morale point beyond 5 adds 1 life and 10 crit. For example, morale 7 gives
                // +2 life and +20 crit.
                kryt = kryt + bonusMorale * 10;
            }
            if (manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].frakcja == "Mroczni" && !jednostkaNaKratce.AIkontrolled)
            {
                atak = atak + manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.mroczniDrzewo[jednostkaNaKratce.numerGracza].bonus;
                obrona = obrona + manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.mroczniDrzewo[jednostkaNaKratce.numerGracza].bonus;
                predkosc = predkosc + manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.mroczniDrzewo[jednostkaNaKratce.numerGracza].wartoscBezwladnosci();
                
            }
            // Adds the attacking army's bonusTutaj to attack and defence when the attacker carries
            // an Armia component.
            if (manadzerWalki.atakuje.GetComponent<Armia>())
            {
                atak = atak + manadzerWalki.atakuje.GetComponent<Armia>().bonusTutaj;
                obrona = obrona + manadzerWalki.atakuje.GetComponent<Armia>().bonusTutaj;
            }
            if (manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].frakcja == "Las" && !jednostkaNaKratce.AIkontrolled)
            {
                // The adaptive bonus is indexed by unit level minus one, so level 1 reads element
                // 0.
                atak = atak + manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.lasDrzewo[jednostkaNaKratce.numerGracza].bonusAdaptacyjny[jednostkaNaKratce.poziomJednostki - 1];
                obrona = obrona + manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.lasDrzewo[jednostkaNaKratce.numerGracza].bonusAdaptacyjny[jednostkaNaKratce.poziomJednostki - 1];
                // The ekosystem crit bonus counts only while maxOutTimer is positive.
                if(manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.lasDrzewo[jednostkaNaKratce.numerGracza].maxOutTimer > 0)
                {
                    kryt = kryt + manadzerWalki.manadzerTury.gracze[jednostkaNaKratce.numerGracza].drzewka.lasDrzewo[jednostkaNaKratce.numerGracza].ekosystem;
                }
            }

            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoNazwa.text = jednostkaNaKratce.typ.nazwa[jednostkaNaKratce.frakcja];
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoAtak.text = "" + atak;
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoObrona.text = "" + obrona;
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoPredkosc.text = "" + predkosc;
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoInicjatywa.text = "" + inicjatywa;
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoObrazenia.text = "" + obrazeniaMin + "-" + obrazeniaMaks;
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoKryt.text = "" + kryt;            
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoZycie.text = "" + zycie;
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.koszt.text = "" + koszt;
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.zaopatrzenie.text = "" + jednostkaNaKratce.typ.zaopatrzenie[jednostkaNaKratce.frakcja];
            // A null description is shown as empty text.
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.opisJednostki.text = jednostkaNaKratce.typ.opis[jednostkaNaKratce.frakcja] ?? "";
            manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.SetActive(true);
            return;
        }
        // A plain click on an empty reachable square moves the player-controlled active unit here.
        if (!manadzerWalki.poruszanie && statusKratki == "Pusta" && !manadzerWalki.fazaAtaku && wZasiegu && !manadzerWalki.obecnaJednostka.AIkontrolled && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false)
        {
            klikniecie();
            return;
        }
        // Clicking the active unit's own square outside the attack and heal phases is swallowed,
        // so later branches cannot fire for it.
        if (statusKratki != "Pusta" && manadzerWalki.obecnaJednostka.numerWWalce == jednostkaNaKratce.numerWWalce && !manadzerWalki.fazaAtaku && !manadzerWalki.obecnaJednostka.AIkontrolled && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false && manadzerWalki.leczenie == false)
        {
            return;
        }
        // A click on an enemy-occupied square during the attack phase attacks it. fazaAtaku is
        // cleared before atakobrona runs.
        if (statusKratki != "Pusta" && manadzerWalki.fazaAtaku == true && manadzerWalki.obecnaJednostka != jednostkaNaKratce && manadzerWalki.obecnaJednostka.AIkontrolled == false && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false)
        {
            manadzerWalki.fazaAtaku = false;
            manadzerWalki.atakobrona(manadzerWalki.obecnaJednostka, jednostkaNaKratce);
            // The turn ends through the range object only when nieZaatakowano is false after the
            // attack.
            if (manadzerWalki.nieZaatakowano == false)
            {
                manadzerWalki.obecnaJednostka.zasieg.koniecTury();
            }
            return;
        }
        // Healing only targets units on the healer's own side of the numerWWalce 4/5 split; this
        // branch handles numbers 0–4.
        if(manadzerWalki.leczenie == true && manadzerWalki.obecnaJednostka.numerWWalce < 5 && jednostkaNaKratce && jednostkaNaKratce.numerWWalce < 5 && manadzerWalki.obecnaJednostka.AIkontrolled == false && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false)
        {
            leczonko();
            return;
        }
        // Same as above for numbers 5 and up.
        if(manadzerWalki.leczenie == true && manadzerWalki.obecnaJednostka.numerWWalce > 4 && jednostkaNaKratce && jednostkaNaKratce.numerWWalce > 4 && manadzerWalki.obecnaJednostka.AIkontrolled == false && manadzerWalki.movMan.aktualnaArmia.stolicaGracza.infoOJednostkach.gameObject.activeSelf == false)
        {
            leczonko();
            return;
        }
    }
    private void OnMouseEnter()
    {
        if (jednostkaNaKratce)
        {
            // The HP tooltip is suppressed while the hovered unit is the one currently moving, and
            // also during the attack phase.
            if (jednostkaNaKratce != manadzerWalki.obecnaJednostka || manadzerWalki.poruszanie == false)
            {
                if (manadzerWalki.fazaAtaku == false)
                {
                    manadzerWalki.statusGraf.gameObject.SetActive(true);
                    manadzerWalki.statusGraf.gameObject.transform.position = this.transform.position;
                    // Shows current HP against the type's maximum HP for the unit's faction.
                    manadzerWalki.iloscNaStatusie.text = "" + jednostkaNaKratce.zycko + "/" + jednostkaNaKratce.typ.zycie[jednostkaNaKratce.frakcja];
                }
            }
        }
        
        // Hovering an empty reachable square makes it the origin of the range preview drawn in
        // Update. Any other square clears the preview.
        if (statusKratki == "Pusta" && wZasiegu == true)
        {
            manadzerWalki.zasiegAtaku = true;
            manadzerWalki.odKogo = gameObject.GetComponent<KratkaWalki>();
        }
        else
        {
            manadzerWalki.zasiegAtaku = false;
            manadzerWalki.odKogo = null;
        }
    }
    private void OnMouseExit()
    {
        if (jednostkaNaKratce)
        {
            if (jednostkaNaKratce != manadzerWalki.obecnaJednostka || manadzerWalki.poruszanie == false)
            {
                manadzerWalki.statusGraf.gameObject.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only active objects tagged "Jednostka" change occupancy.
        if (collision.tag == "Jednostka" && collision.gameObject.activeSelf == true)
        {
            if (collision.GetComponent<OddziałJednostek>().numerWWalce > 4)
            {
                statusKratki = "Obrona";
            }
            else
            {
                statusKratki = "Atak";
            }
            jednostkaNaKratce = collision.GetComponent<OddziałJednostek>();
            // Sets the reverse link so the unit knows which square it stands on.
            jednostkaNaKratce.obecnaKratka = gameObject.GetComponent<KratkaWalki>();
        }
    }
        private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Jednostka" && collision.gameObject.activeSelf == true)
        {
            // Leaving clears only this square's side; the unit's obecnaKratka is left as is.
            statusKratki = "Pusta";
            jednostkaNaKratce = null;
        }
    }

    /// <summary>
    /// Heals the occupant on behalf of the active unit, logs it, plays the effect and passes the
    /// turn with KolejnyWInicjatywie.
    /// </summary>
    public void leczonko()
    {

        int lecz = 0;
        if (!manadzerWalki.obecnaJednostka.AIkontrolled)
        {
            // Unity's integer Random.Range excludes the upper bound, so a player's roll is 2 to
            // maxLeczenie − 1 per healer in the stack.
            lecz = Random.Range(2, manadzerWalki.manadzerTury.gracze[manadzerWalki.obecnaJednostka.numerGracza].drzewka.ludzieDrzewo[manadzerWalki.obecnaJednostka.numerGracza].maxLeczenie);
        }
        else
        {
            // AI healers roll 2–6 per unit.
            lecz = Random.Range(2, 7);
        }
            // Total healing scales with the healer's stack size: a roll of 3 with liczebność 4
            // adds 12 HP.
            jednostkaNaKratce.zycko += lecz * manadzerWalki.obecnaJednostka.liczebność;
        manadzerWalki.log = "Adept wyleczył " + lecz * manadzerWalki.obecnaJednostka.liczebność + " punktów życia " + jednostkaNaKratce.typ.nazwa[jednostkaNaKratce.frakcja];
        manadzerWalki.zapiski.przesun(manadzerWalki.log);
        // Overhealing is only half kept. The excess, capped at the amount healed, is removed, then
        // half of it is rounded and added back. Example: max 50, HP 45, heal 10 gives 55, excess
        // 5, back to 50, then roughly 2–3 is added back, depending on zaokrąglanie.
        if (jednostkaNaKratce.zycko > jednostkaNaKratce.typ.zycie[jednostkaNaKratce.frakcja])    
        {
            pomocy = jednostkaNaKratce.zycko - jednostkaNaKratce.typ.zycie[jednostkaNaKratce.frakcja];
            if(pomocy > lecz * manadzerWalki.obecnaJednostka.liczebność)
            {
                pomocy = lecz * manadzerWalki.obecnaJednostka.liczebność;
            }
            jednostkaNaKratce.zycko -= pomocy;
            pomocy = manadzerWalki.zaokrąglanie(pomocy / 2f);
            jednostkaNaKratce.zycko += manadzerWalki.zaokrąglanie(pomocy);
        }

        // The heal effect spawns at the target unit's position with no rotation.
        Instantiate(manadzerWalki.leczenieEfekt, jednostkaNaKratce.transform.position, Quaternion.Euler(Vector3.zero));

        manadzerWalki.KolejnyWInicjatywie();
    }

    /// <summary>
    /// Turns the active unit's player morale into a step bonus: below 3 gives −2, 3–4 gives −1, 5–8
    /// gives +1, 9 or more gives +2. No morale value gives 0.
    /// </summary>
    int faktycznyModyfikator()
    {
        int modyfikator = 0;
                
        if (manadzerWalki.manadzerTury.gracze[manadzerWalki.obecnaJednostka.numerGracza].drzewka.ludzieDrzewo[manadzerWalki.obecnaJednostka.numerGracza].morale < 3)
        {
            modyfikator = -2;
        }
        else
        {
            if (manadzerWalki.manadzerTury.gracze[manadzerWalki.obecnaJednostka.numerGracza].drzewka.ludzieDrzewo[manadzerWalki.obecnaJednostka.numerGracza].morale < 5)
            {
                modyfikator = -1;
            }
            else
            {
                if (manadzerWalki.manadzerTury.gracze[manadzerWalki.obecnaJednostka.numerGracza].drzewka.ludzieDrzewo[manadzerWalki.obecnaJednostka.numerGracza].morale < 9)
                {
                    modyfikator = 1;
                }
                else
                {
                    modyfikator = 2;
                }
            }
        }
        return modyfikator;
    }

    /// <summary>
    /// Frees the square and, if it held a unit, clears that unit's obecnaKratka too, so neither
    /// side keeps a stale link.
    /// </summary>
    public void wyczyscMnie()
    {
        statusKratki = "Pusta";
        if (jednostkaNaKratce)
        {
            jednostkaNaKratce.obecnaKratka = null;
            jednostkaNaKratce = null;
        }
    }

  /// <summary>
  /// Starts a move to this square: it stores the target position in the manager, raises poruszanie,
  /// and arms the marker that Update watches to finish the move.
  /// </summary>
  public void klikniecie()
    {
        manadzerWalki.poruszanie = true;
        manadzerWalki.target = gameObject.transform.position;
        małyTeleport.target = true;
        
        // Breaking an engagement costs the mover 1.5 × the engaging unit's minimum damage × its
        // stack size, truncated. Example: min 3 with 10 units gives 45 HP lost.
        if (zwiazane == true)
        {
            double obraz = (double)manadzerWalki.obecnaJednostka.wiazacaJednostka.typ.obrazeniaMin[manadzerWalki.obecnaJednostka.wiazacaJednostka.frakcja] * manadzerWalki.obecnaJednostka.wiazacaJednostka.liczebność;
            obraz *= 1.5f;
            manadzerWalki.zapiski.przesun(manadzerWalki.obecnaJednostka.typ.nazwa[manadzerWalki.obecnaJednostka.frakcja] + " otrzymuje " + (int)obraz +" obrażeń próbując uciec");
            manadzerWalki.obecnaJednostka.zycko -= (int)obraz;
            manadzerWalki.efektObrazen((int)obraz, 0.25f, manadzerWalki.obecnaJednostka.gameObject.transform.position, true);
            // Both units' engagement flags and mutual references are cleared. The engaging unit's
            // own reference is cleared before the mover's, because the mover's reference is the
            // path used to reach it.
            manadzerWalki.obecnaJednostka.zwiazanieWalka = false;
            manadzerWalki.obecnaJednostka.wiazacaJednostka.zwiazanieWalka = false;
            manadzerWalki.obecnaJednostka.wiazacaJednostka.wiazacaJednostka = null;
            manadzerWalki.obecnaJednostka.wiazacaJednostka = null;
        }
    }
}
