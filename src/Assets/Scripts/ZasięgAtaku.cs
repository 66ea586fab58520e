/*
 * Finds which opposing units lie within a battle unit's attack range. skanowanieTerenu measures
 * the 2D distance from this object to each opposing unit in ManadzerWalki whose poziomJednostki is
 * non-zero: defenders when atak is set, attackers otherwise. It appends the numerWWalce of units
 * in range to numeryCeli and marks ranged hits in atakZasiegowy. koniecTury refills the list and
 * deactivates the object, so the object must be reactivated before the next scan.
 */
using UnityEngine;

public class ZasięgAtaku : MonoBehaviour
{
    public int zasieg;
    public CircleCollider2D kółeczko;
    public bool przeciwnikWZasiegu;
    public int[] numeryCeli;
    public bool atak;
    private int aktualnyNumer;
    public ManadzerWalki walka;
    public Vector3 dystans;
    public float odleglosc;
    public OddziałJednostek mojaJednostka;
    public float[] odleglosci;
    public Vector3 mojaPozycja;
    public bool[] atakZasiegowy;
    // Start is called before the first frame update
    void Start()
    {
        aktualnyNumer = 0;
        walka = FindObjectOfType<ManadzerWalki>();
    }

    // Update is called once per frame
    void Update()
    {
        mojaPozycja = this.transform.position;
    }
    
    public void koniecTury()
    {
        aktualnyNumer = 0;
        for (int i = 0; i < numeryCeli.Length; i++)
        {
            // Every slot is refilled with 10 and the write index goes back to 0, so the next scan
            // writes from the first slot.
            numeryCeli[i] = 10;
        }
        przeciwnikWZasiegu = false;
        this.gameObject.SetActive(false);
    }
    public void skanowanieTerenu()
    {
        if (this.gameObject.activeSelf)
        {
            for (int i = 0; i < numeryCeli.Length; i++)
            {
                // The loop runs to numeryCeli.Length, so the opposing army array needs at least
                // that many entries.
                if (atak && walka.armiaBroniaca[i].poziomJednostki != 0)
                {
                    dystans.x = walka.armiaBroniaca[i].transform.position.x - this.transform.position.x;
                    dystans.y = walka.armiaBroniaca[i].transform.position.y - this.transform.position.y;
                    dystans.z = 0;
                    odleglosc = dystans.magnitude;
                    // The range test adds 0.5 to zasieg. With zasieg 1, a neighbour at distance 1
                    // or a diagonal at about 1.41 counts, but a unit 2 away does not.
                    if (odleglosc <= zasieg + 0.5f && i < walka.armiaBroniaca.Length)
                    {
                        numeryCeli[aktualnyNumer] = walka.armiaBroniaca[i].numerWWalce;
                        aktualnyNumer++;
                        przeciwnikWZasiegu = true;
                    }
                    // A distance from 1.5 up to the range limit marks a ranged attack. For
                    // example, with zasieg 3 a unit 2 away is both a target and ranged, while an
                    // adjacent unit at 1 is a target only.
                    if(odleglosc >= 1.5f && odleglosc <= zasieg + 0.5f)
                    {
                        atakZasiegowy[i] = true;
                    }
                }
                else if (!atak && walka.armiaAtakujaca[i].poziomJednostki != 0)
                {
                    dystans.x = walka.armiaAtakujaca[i].transform.position.x - this.transform.position.x;
                    dystans.y = walka.armiaAtakujaca[i].transform.position.y - this.transform.position.y;
                    dystans.z = 0;
                    odleglosc = dystans.magnitude;
                    if (odleglosc <= zasieg + 0.5f)
                    {
                        numeryCeli[aktualnyNumer] = walka.armiaAtakujaca[i].numerWWalce;
                        aktualnyNumer++;
                        przeciwnikWZasiegu = true;
                    }
                    if (odleglosc >= 1.5f && odleglosc <= zasieg + 0.5f)
                    {
                        atakZasiegowy[i] = true;
                    }
                }
                // For a skipped unit this stores the distance left over from an earlier unit, or
                // from the previous scan.
                odleglosci[i] = odleglosc;
            }
        }
        
    }
}
