/*
 * Each frame this field registers itself in the combat manager's polaWalki at index numer, so
 * numer must be inside that array. RozpoczecieWalki fills the area between PunktMin and PunktMaks
 * with tiles.
 */
using UnityEngine;

public class PoleWalki : MonoBehaviour
{
    public GameObject[] miejscaNaAtakujace;
    public GameObject[] miejscaNaBroniace;
    public int numerPola;
    public GameObject środekPlanszy;
    public GameObject PunktMin;
    public GameObject PunktMaks;
    public Vector3 min;
    public Vector3 max;
    public Vector3 AktualnaKratka;
    public GameObject kratkaWalki;
    public ManadzerWalki mandzerWalki;
    public int numer;


    void Start()
    {
        
    }

    void Update()
    {
        if (!mandzerWalki) {
            mandzerWalki = FindObjectOfType<ManadzerWalki>();
        }
        mandzerWalki.polaWalki[numer] = this.gameObject.GetComponent<PoleWalki>();
    }

    public void RozpoczecieWalki() {
        min = PunktMin.transform.position;
        max = PunktMaks.transform.position;
        // Tiles sit at half-unit offsets: min (0,0) and max (3,2) give rows while a < 1.5 and
        // columns while b < 2.5, so six tiles centred from (0.5,0.5) to (2.5,1.5), all at z 0.
        this.min = new Vector3(min.x + 0.5f, min.y + 0.5f, min.z); 
        for (int a = 0; a < (max.y- min.y); a++)
        {
            for (int b = 0; b < (max.x - min.x); b++)
            {
                AktualnaKratka = new Vector3(min.x + b, min.y + a, 0);
                Instantiate(kratkaWalki, AktualnaKratka, Quaternion.Euler(Vector3.zero));

            }
        }

    }
}
