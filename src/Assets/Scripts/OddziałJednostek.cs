/*
 * Represents one unit slot of an army, both on the map and in battle. Every frame Update derives
 * typ from poziomJednostki, empties the slot when its count falls to zero, sets the attack range
 * and claims its battle tile. Before a fight, przedWalka turns on one sprite model and sets its
 * facing and the attack flag. After it, poWalce hides the models and returns the slot to the
 * battle start point, while szukanieJednostek picks the nearest living enemy.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class OddziałJednostek : MonoBehaviour
{
    public bool shield; //odnawia sie na poczatku miedzy rundami walki (wysiadł - > robi sie false)
    public int numerGracza;
    public Jednostka typ;
    public bool AIkontrolled;
    public bool bot; //do oznaczania frakcji
    public int frakcja; //numer frakcji - analogicznie do gracza Ai (aktualny gracz - ten co zaczyna walke)
    public int liczebność;
    public int poziomJednostki; //numer jednostki z palety jednostek frakcji; 0-> nie ma; 1-3 -> po kolei - 4 -> lider do obrony
    public int[] bonusyDoStatystyk; // 0-atk 1-def 2-move 3-2move 4-spd
    public Jednostka typZero;
    public TurnAndGame manadzertury;
    public ModelJednostki[] modeleJednostek;
    public int zycko;
    public GameObject punktŚledzia;
    public ZasięgAtaku zasieg;
    public int numerWWalce;//0-2 - atak ; 3-5 - obrona
    public JednostkiGlobalne typyJednostek; 
    public KratkaWalki obecnaKratka;
    public bool zwiazanieWalka;
    public OddziałJednostek wiazacaJednostka;
    public int defence;
    public Vector3 odleglosc;
    public float dystans;
    public float poprzedniaOdlegosc;
    public bool celWZasiegu;
    public Armia mojeUczestnictwo;
    public Typy typy;
    public Próbnik probiusz;
    public bool tymczasoweSzczescie;
    public int tymczasoweSzczescieWartosc;
    public bool brakObrotu;
    public bool obrot;
    public bool customModel;
    public int numerModelu;
    // Start is called before the first frame update
    void Start()
    {
        poprzedniaOdlegosc = 20;
    }

    // Update is called once per frame
    void Update()
    {
        if(!manadzertury){
            manadzertury = FindObjectOfType<TurnAndGame>();
        }
        // Level 0 is an empty slot: count and bonuses are zeroed and the placeholder type is used.
        if (poziomJednostki == 0)
        {
            liczebność = 0;
            for (int i = 0; i < bonusyDoStatystyk.Length; i++)
            {
                bonusyDoStatystyk[i] = 0;
            }
            typ = typZero;
        }
        else if (poziomJednostki > 0 && !AIkontrolled)
        {
            // Levels 1..3 map to typyJednostek[0..2]; a unit tied up in melee has range 1,
            // otherwise the type's range for its faction.
            typ = typy.typyJednostek[poziomJednostki - 1];
            if (zwiazanieWalka == true)
            {
                zasieg.zasieg = 1;
            }
            else if (typ)
            {
                zasieg.zasieg = typ.zasieg[frakcja];
            }
        }
        else if (poziomJednostki > 0 && AIkontrolled)
        {
            typ = typy.typyJednostek[poziomJednostki - 1];
            // AI units may take a faction-specific model index from the type instead of the
            // default layout.
            if (typ.custom[frakcja] == true)
            {
                customModel = true;
                numerModelu = typ.customN[frakcja];
            }
            if (zwiazanieWalka == true)
            {
                zasieg.zasieg = 1;
            }
            else
            {
                zasieg.zasieg = typ.zasieg[frakcja];
            }
        }
        // A dead slot drops to level 0, so on the next frame the branch above wipes its bonuses;
        // it also frees its tile.
        if (liczebność <= 0)
        {
            poziomJednostki = 0;
            if(obecnaKratka!=null)
            {
                obecnaKratka.wyczyscMnie();
            }
        }
        // The melee binding ends once the binding unit has no soldiers left.
        if(wiazacaJednostka != null)
        {
            if(wiazacaJednostka.liczebność <= 0)
            {
                zwiazanieWalka = false;
            }
        }

        if(obecnaKratka != null)
        {
            // Claims an unoccupied tile; slots numbered below 5 mark it Atak, the rest Obrona.
            if(obecnaKratka.jednostkaNaKratce == null)
            {
                obecnaKratka.jednostkaNaKratce = gameObject.GetComponent<OddziałJednostek>();
                if(numerWWalce<5)
                {
                    obecnaKratka.statusKratki = "Atak";
                }
                else
                {
                    obecnaKratka.statusKratki = "Obrona";
                }
            }
        }
        // Level 4 is replaced by the hero type after the branches above have run.
        if (poziomJednostki == 4)
        {
            typ = typy.bohater;
        }
        if (poziomJednostki > 0 && AIkontrolled && typ != null && typ.custom[frakcja] == true)
        {
            customModel = true;
        }
    }
    public void przedWalka()
    {
        if (typ.custom[frakcja] == true)
        {
            customModel = true;
            numerModelu = typ.customN[frakcja];
        }
        int modelToON = 0;
        if (customModel == false)
        {
            // Default models are laid out three per faction, so frakcja 2 at level 1 uses index
            // 3·2 + 1 − 1 = 6.
            modelToON = (3 * frakcja + poziomJednostki - 1);
        }
        else
        {
            modelToON = numerModelu;
        }
        modeleJednostek[modelToON].gameObject.SetActive(true);
        zasieg.przeciwnikWZasiegu = false;
        zasieg.gameObject.SetActive(false);
        // Slots above 4 get atak false, the rest true; for the former obrot is checked before
        // brakObrotu, for the latter brakObrotu first, and with neither set flipX is left as it
        // was.
        if (numerWWalce > 4)
        {
            zasieg.atak = false;
            if(obrot==true){
            modeleJednostek[modelToON].GetComponent<SpriteRenderer>().flipX = true;
            }else if(brakObrotu == true){
            modeleJednostek[modelToON].GetComponent<SpriteRenderer>().flipX = false;
            }
            
        }
        else if (numerWWalce < 5)
        {
            zasieg.atak = true;
            if(brakObrotu == true){
                modeleJednostek[modelToON].GetComponent<SpriteRenderer>().flipX = false;
            }else if(obrot == true){
                modeleJednostek[modelToON].GetComponent<SpriteRenderer>().flipX = true;
            }
        }
    }
    public void poWalce()
    {
        for (int i = 0; i < modeleJednostek.Length; i++)
        {
            modeleJednostek[i].gameObject.SetActive(false);
            // Each slot returns to miejsceZaczecia, the point walczyc in MovementManager moves to
            // that manager's position.
            gameObject.transform.position = manadzertury.manadzerWalki.miejsceZaczecia.transform.position;
        }
        probiusz.gameObject.SetActive(false);
        zwiazanieWalka = false;
        wiazacaJednostka = null;
    }

    public OddziałJednostek szukanieJednostek(OddziałJednostek[] przeciwnicy)
    {
        // Starts from the placeholder unit and a 100-unit limit, skips enemies with zycko 0 and
        // measures distance in x and y only. Because of <=, ties go to the later enemy: two foes
        // both 4 away return the second. With no living enemy within 100, or outside battle, the
        // placeholder is returned and celWZasiegu is left unchanged.
        OddziałJednostek celek = typy.jednostkaZero;
        poprzedniaOdlegosc = 100;
        if (manadzertury.walka == true)
        {
            for (int i = 0; i < przeciwnicy.Length; i++)
            {
                if (przeciwnicy[i].zycko != 0)
                {
                    odleglosc.x = gameObject.transform.position.x - przeciwnicy[i].gameObject.transform.position.x;
                    odleglosc.y = gameObject.transform.position.y - przeciwnicy[i].gameObject.transform.position.y;
                    odleglosc.z = 0;
                    dystans = odleglosc.magnitude;
                    if (dystans <= poprzedniaOdlegosc)
                    {
                        celek = przeciwnicy[i];
                        poprzedniaOdlegosc = dystans;
                        celWZasiegu = true;
                    }
                }
            }
        }
        return celek;
    }
    /// <summary>
    /// Only turns flipX on; models already flipped stay flipped.
    /// </summary>
    public void obroc()
    {
        for (int i = 0; i < modeleJednostek.Length; i++)
        {
            if (modeleJednostek[i].takToJa.flipX == false)
            {
                modeleJednostek[i].takToJa.flipX = true;
            }
        }
    }
}
