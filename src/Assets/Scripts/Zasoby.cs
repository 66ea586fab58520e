/*
 * A pickup on the adventure map. Hovering shows a hint through the manager's wzkazówki. Clicking
 * while an "Interakcja" trigger overlaps it collects it, provided it has no guard or its
 * NeutralArmii guard is dead. podniesienieZasobu either adds ilosc to the current player's
 * resource named by nazwa, raising sumyZasobow and starting the gain display, or applies movement
 * points, experience or capital supplies. It then spawns a kratka copy at its position and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zasoby : MonoBehaviour
{
    private TurnAndGame doGracza;
    public string nazwa;
    public int ilosc;
    public GameObject kratka;
    public GameObject napis;
    public bool wZasiegu;
    public NeutralArmii mojStraznik;
    public bool brakStrażnika;
    public string wolny;
    public string zajety;
    // Start is called before the first frame update
    void Start()
    {
        doGracza = FindObjectOfType<TurnAndGame>();
        wolny = "Aby mnie podnieść podejdź do mnie i kliknij mnie";
        zajety = "Aby mnie podnieść musisz pokonać przeciwnika, który mnie chroni";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnMouseEnter()
    {
        // Once the hint object's zasoby flag is set, no resource shows hover text again.
        if (!doGracza.wzkazówki.zasoby)
        {
            // With brakStrażnika true the guard is never read, so mojStraznik may be left unset
            // for unguarded pickups.
            if (brakStrażnika || mojStraznik.zyje == false)
            {
                doGracza.wzkazówki.goOn(wolny);
            }
            else
            {
                doGracza.wzkazówki.goOn(zajety);
            }
        }
    }

    private void OnMouseExit()
    {
        doGracza.wzkazówki.shutUP();
    }

    private void OnMouseDown()
    {
        // The two branches differ only in the guard test; both also require that no interface is
        // open.
        if (wZasiegu && !doGracza.movMan.interfejsOn && brakStrażnika)
        {
            podniesienieZasobu();
        }
        else if (wZasiegu && !doGracza.movMan.interfejsOn && mojStraznik.zyje == false)
        {
            podniesienieZasobu();
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        }
    }

    public void podniesienieZasobu()
    {
        if (nazwa == "Zloto")
        {
            doGracza.gracze[doGracza.aktualnyGracz].złoto += ilosc;
            // sumyZasobow counts gold at face value, Drewno and Zelazo at 50 per unit, and
            // Krysztaly and Jasnostal at 100 per unit. For example, picking up 3 Zelazo adds 150.
            doGracza.sumyZasobow[doGracza.aktualnyGracz] += ilosc;
            doGracza.zloto.text = "+" + ilosc;
            doGracza.zlotoGain = true;
            doGracza.licznik = 1.0f;
        }
        else if (nazwa == "Drewno")
        {
            doGracza.gracze[doGracza.aktualnyGracz].drewno += ilosc;
            doGracza.sumyZasobow[doGracza.aktualnyGracz] += ilosc * 50;
            doGracza.drewno.text = "+" + ilosc;
            doGracza.drewnoGain = true;
            doGracza.licznik = 1.0f;
        }
        else if (nazwa == "Zelazo")
        {
            doGracza.gracze[doGracza.aktualnyGracz].zelazo += ilosc;
            doGracza.sumyZasobow[doGracza.aktualnyGracz] += ilosc * 50;
            doGracza.zelazo.text = "+" + ilosc;
            doGracza.zelazoGain = true;
            doGracza.licznik = 1.0f;
        }
        else if (nazwa == "Krysztaly")
        {
            doGracza.gracze[doGracza.aktualnyGracz].krysztaly += ilosc;
            doGracza.sumyZasobow[doGracza.aktualnyGracz] += ilosc * 100;
            doGracza.krysztaly.text = "+" + ilosc;
            doGracza.krysztalyGain = true;
            doGracza.licznik = 1.0f;
        }
        else if (nazwa == "Jasnostal")
        {
            doGracza.gracze[doGracza.aktualnyGracz].jasnostal += ilosc;
            doGracza.sumyZasobow[doGracza.aktualnyGracz] += ilosc * 100;
            doGracza.jasnostal.text = "+" + ilosc;
            doGracza.jasnostalGain = true;
            doGracza.licznik = 1.0f;
        }
        else if (nazwa == "But")
        {
            // But adds movement points to movMan's current army rather than to the player's stock.
            doGracza.movMan.aktualnaArmia.movementPoints += ilosc;
        }
        else if (nazwa == "Ksiazka")
        {
            doGracza.gracze[doGracza.aktualnyGracz].mojBohater.xpGain(ilosc);
        }
        else if (nazwa == "Zaopatrzenie")
        {
            doGracza.gracze[doGracza.aktualnyGracz].zaopatrzenieStolicy += ilosc;
        }
        // When nazwa matches no branch, nothing is added, but the object is still replaced by
        // kratka and destroyed.
        Instantiate(kratka, this.transform.position, Quaternion.Euler(Vector3.zero));
        doGracza.wzkazówki.shutUP();
        // Picking up a guarded resource sets the hint object's zasoby flag, which turns off hover
        // hints for every Zasoby.
        if (!brakStrażnika)
        {
            doGracza.wzkazówki.zasoby = true;
        }
        Destroy(this.gameObject);
    }

}
