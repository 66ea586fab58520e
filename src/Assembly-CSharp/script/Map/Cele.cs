/*
 * Registers a map target (resource, building or town hall) in a shared SiatkaCeli list on Start
 * and codes its kind from the linked object's name. It also groups the target by cluster: targets
 * sharing one guard army share one cluster number, and the list keeps each cluster's members
 * together. sprawdz later reports whether the guard protecting it is still alive.
 */
using UnityEngine;

public class Cele : MonoBehaviour
{
    public SiatkaCeli kolejka;
    /// <summary>
    /// Must reference this component itself, since this is what gets stored in the shared list.
    /// </summary>
    public Cele Ja;
    /// <summary>
    /// 0 means no cluster; otherwise the value is taken from the guard in ustawSieWKolejce.
    /// </summary>
    public int clusster;
    public Zasoby zasób;
    public BudynkiNaMapie budynek;
    public Ratusz ratusz;
    public int rodzaj;
    public NeutralArmii strażnik;
    private bool wKolejce;
    // Start is called before the first frame update
    void Start()
    {
        clusster = 0;
        rodzaj = rodzajCelu();
        ustawSieWKolejce();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Checks zasób first, then budynek, then ratusz. Resource names map to 1 to 7, building names
    /// to 2 to 5 and a town hall to 8. Anything unmatched gives 0, e.g. a building named Zloto gets
    /// 0.
    /// </summary>
    private int rodzajCelu()
    {
        int wynik = 0;
        if (zasób)
        {
            if (zasób.nazwa == "Zloto")
            {
                wynik = 1;
            }
            else if (zasób.nazwa == "Drewno")
            {
                wynik = 2;
            }
            else if (zasób.nazwa == "Zelazo")
            {
                wynik = 3;
            }
            else if (zasób.nazwa == "Krysztaly")
            {
                wynik = 4;
            }
            else if (zasób.nazwa == "Jasnostal")
            {
                wynik = 5;
            } else if (zasób.nazwa == "Ksiazka")
            {
                wynik = 6;
            } else if (zasób.nazwa == "But")
            {
                wynik = 7;
            }
        }else if (budynek)
        {
            if (budynek.nazwa == "Drewno")
            {
                wynik = 2;
            }
            else if (budynek.nazwa == "Zelazo")
            {
                wynik = 3;
            }
            else if (budynek.nazwa == "Krysztaly")
            {
                wynik = 4;
            }
            else if (budynek.nazwa == "Jasnostal")
            {
                wynik = 5;
            }
        } else if (ratusz)
        {
            wynik = 8;
        }


        return wynik;
    }

    private void ustawSieWKolejce()
    {
        int rozmiar = kolejka.wszystkie.Length;
        int wPrzyszlosci = rozmiar;
        bool raz = false;
        if (strażnik)
        {
            // The first target to reach an unclustered guard takes the next number from lastOne
            // and stamps it on the guard, so later targets of the same guard adopt that number.
            if (strażnik.clusster != 0)
            {
                clusster = strażnik.clusster;
            }
            else
            {
                kolejka.lastOne++;
                strażnik.clusster = kolejka.lastOne;
                clusster = kolejka.lastOne;
                raz = true;
            }
        }

        // The old array is kept in temp so its entries can be copied into one that is one slot
        // longer.
        kolejka.temp = kolejka.wszystkie;

        kolejka.wszystkie = new Cele[rozmiar + 1];

        for (int i = 0; i < rozmiar; i++)
        {
            kolejka.wszystkie[i] = kolejka.temp[i];
        }

        kolejka.wszystkie[wPrzyszlosci] = Ja;
        if (!raz)
        {
            // Every entry must be non-null here. The new entry always matches its own cluster, so
            // a match is always found. For [A(1), B(2)] plus a new C(1), the first match is slot
            // 0.
            for (int i = 0; i < kolejka.wszystkie.Length; i++)
            {
                if (kolejka.wszystkie[i].clusster == clusster)
                {
                    wPrzyszlosci = i;
                    break;
                }
            }
            // zamien is applied to each adjacent pair from the last slot down to the slot after
            // the first match. In the example that is only slots 2 and 1, giving [A, C, B] if
            // zamien swaps them.
            for (int i = kolejka.wszystkie.Length - 1; i > wPrzyszlosci + 1; i--)
            {
                kolejka.zamien(i, i - 1);
            }
        }
    }

    /// <summary>
    /// True unless the linked object's guard is dead. A resource marked brakStrażnika falls through
    /// to the building and town hall checks, and a target linking none of the three passes.
    /// </summary>
    public bool sprawdz()
    {
        bool sprawdzono = true;
        if (zasób && zasób.brakStrażnika == false)
        {
            if (zasób.mojStraznik.zyje == false)
            {
                sprawdzono = false;
            }
        }
        else if (budynek)
        {
            if (budynek.mojStraznik.zyje == false)
            {
                sprawdzono = false;
            }
        }
        else if (ratusz)
        {
            if (ratusz.mojStraznik.zyje == false)
            {
                sprawdzono = false;
            }
        }
        return sprawdzono;
    }
}
