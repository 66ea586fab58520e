/*
 * Runs a battle turn for one unit group while mojaTura is set. Each frame it picks the nearest
 * unit of the opposing army by flat XY distance. When that target has poziomJednostki 1 and
 * frakcja 1 and lies within the handled group's speed plus half a unit, it rolls a percentage
 * against bramka1_1[0] and may call the battle manager's defend action.
 */
using UnityEngine;

public class Bot : MonoBehaviour
{
    public ManadzerWalki manadzerWalki;
    public bool mojaTura;
    public OddziałJednostek obslugiwany;
    public OddziałJednostek wrog;
    public float odlegloscOdCelu;
    /// <summary>
    /// Slot 0 is the percentage threshold: a roll at or above it leads to the defend action.
    /// </summary>
    public int[] bramka1_1;
    public int[] ruch1_1_1;
    private float losowanie;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The battle manager is looked up lazily, so it is found even when it is not assigned in
        // the inspector.
        if (!manadzerWalki) {
            manadzerWalki = FindObjectOfType<ManadzerWalki>();
        }
        if (mojaTura)
        {
            // A numerWWalce below 5 takes the target from armiaBroniaca, otherwise from
            // armiaAtakujaca. This is the same split wyszukiwanieWroga uses for its search, so the
            // returned index fits the array read here.
            if (obslugiwany.numerWWalce < 5){
                wrog = manadzerWalki.armiaBroniaca[wyszukiwanieWroga()];
            }
            else
            {
                wrog = manadzerWalki.armiaAtakujaca[wyszukiwanieWroga()];
            }
            odlegloscOdCelu = obliczanieOdleglosci(this.gameObject.transform.position, wrog.gameObject.transform.position);
            if (wrog.poziomJednostki == 1 && wrog.frakcja == 1)
            {
                // Reach is the speed for the group's faction plus 0.5, so a speed of 3 accepts
                // distances under 3.5.
                if (odlegloscOdCelu < obslugiwany.typ.predkosc[obslugiwany.frakcja] + 0.5f)
                {
                    losowanie = Random.Range(0f, 100f);
                    if (losowanie < bramka1_1[0])
                    {
                        losowanie = Random.Range(0f, 100f);
                    }
                    else
                    {
                        // Returning here skips anything after the defend call for this frame.
                        manadzerWalki.akcjaObrony();
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the index of the closest entry in the opposing array, counting only distances under
    /// 100. When no entry is that close, the starting index is returned: 5 on the defending side, 0
    /// on the attacking one.
    /// </summary>
    public int wyszukiwanieWroga()
    {
        int najblizszy = 0;
        if (obslugiwany.numerWWalce < 5)
        {
            float odleglosc = 100;
            float odlegloscWroga = 0;
            najblizszy = 5;
            for (int i = 0; i < manadzerWalki.armiaBroniaca.Length; i++)
            {
                odlegloscWroga = obliczanieOdleglosci(this.gameObject.transform.position, manadzerWalki.armiaBroniaca[i].gameObject.transform.position);
                if (odlegloscWroga < odleglosc)
                {
                    najblizszy = i;
                    odleglosc = odlegloscWroga;
                }
            }
        }
        else
        {
            float odleglosc = 100;
            float odlegloscWroga = 0;
            najblizszy = 0;
            for (int i = 0; i < manadzerWalki.armiaAtakujaca.Length; i++)
            {
                odlegloscWroga = obliczanieOdleglosci(this.gameObject.transform.position, manadzerWalki.armiaAtakujaca[i].gameObject.transform.position);
                if (odlegloscWroga < odleglosc)
                {
                    najblizszy = i;
                    odleglosc = odlegloscWroga;
                }
            }
        }
        return najblizszy;

    }

    /// <summary>
    /// Ignores z, so depth does not affect the result: (3,4,7) and (0,0,0) give 5.
    /// </summary>
    public float obliczanieOdleglosci(Vector3 a, Vector3 b)
    {
        Vector3 dystans;
        dystans.x = a.x - b.x;
        dystans.y = a.y - b.y;
        dystans.z = 0;
        return dystans.magnitude;
    }
}
