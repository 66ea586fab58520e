/*
 * Tracks which army of player numerGracza stands in this capital zone and reacts to armies
 * entering it. When an own army enters or leaves, its wMiescie flag is toggled and
 * sprawdzenieStrefy rescans the current player's armies. An enemy army entering wins the game
 * outright when no defender is present. Otherwise it stops the attacker and opens movMan's
 * encounter panel with both armies' portraits and counts. Once the game has started, Update resets
 * the defender to armiaZero whenever the stored army is inactive.
 */
using UnityEngine;

public class StrefaStolicy : MonoBehaviour
{
    public int numerGracza;
    public bool armiaJest; //sprawdzam czy w strefie w ogóle jest armia
    public TurnAndGame manadzerTury;
    public Armia armiaWStrefie;
    /// <summary>
    /// Assigned to armiaWStrefie whenever no army is found in the zone.
    /// </summary>
    public Armia armiaZero;
    public int numerArmii;
    public Rozpoczecie start;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(start == null)
        {
            start = FindObjectOfType<Rozpoczecie>();
        }
        // Until Rozpoczecie reports wystartowano, armiaJest is forced true whatever armiaWStrefie
        // holds.
        if(!armiaWStrefie.aktywnosc && start.wystartowano)
        {
            armiaJest = false;
        }
        else
        {
            armiaJest = true;
        }
        if(!armiaJest && start.wystartowano)
        {
            armiaWStrefie = armiaZero;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Armia")
        {
            if (numerGracza == collision.GetComponent<Armia>().numerGracza)
            {
                collision.GetComponent<Armia>().wMiescie = true;
                sprawdzenieStrefy();
               
            }
            else
            {
                if (!armiaJest)
                {
                    // An enemy reaching a capital with no army present ends the game through
                    // wygrałes instead of starting a battle.
                    manadzerTury.wygrałes();
                }
                else
                {
                    // The mover is stopped and defender and attacker are stored in movMan before
                    // the panel opens; pVp is set only after the panel is filled.
                    manadzerTury.movMan.aktualnaArmia.isMoving = false;
                    manadzerTury.movMan.bronaArmia = armiaWStrefie.GetComponent<Armia>();
                    manadzerTury.movMan.atakArmia = manadzerTury.movMan.aktualnaArmia;
                    manadzerTury.movMan.panelSpotkania.gameObject.SetActive(true);
                    // The loop is bounded by the defender's slot count but also indexes the
                    // attacker's jednostki and movMan's four display arrays, so each needs at
                    // least that many entries.
                    for (int i = 0; i < armiaWStrefie.jednostki.Length; i++)
                    {
                        manadzerTury.movMan.armiaAtakujaca[i].sprite = manadzerTury.movMan.aktualnaArmia.jednostki[i].typ.portret[manadzerTury.movMan.aktualnaArmia.jednostki[i].frakcja];
                        manadzerTury.movMan.liczebnikAtak[i].text = "" + manadzerTury.movMan.aktualnaArmia.jednostki[i].liczebność;
                        manadzerTury.movMan.armiaBroniaca[i].sprite = armiaWStrefie.jednostki[i].typ.portret[armiaWStrefie.jednostki[i].frakcja];
                        manadzerTury.movMan.liczebnikObrona[i].text = "" + armiaWStrefie.jednostki[i].liczebność;
                    }
                    manadzerTury.movMan.pVp = true;
                        
                }
            }
           
           
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Only own armies are handled on exit; an enemy leaving changes nothing.
        if (collision.gameObject.tag == "Armia" && numerGracza == collision.GetComponent<Armia>().numerGracza)
        {
            
            collision.GetComponent<Armia>().wMiescie = false;
            sprawdzenieStrefy();
        }
    }
    public void sprawdzenieStrefy()
    {
        // Scans the current player's armies, not numerGracza's. The first army with wMiescie is
        // taken, and setting i to Length ends the loop. Each army without the flag resets the
        // result to armiaZero, so with no match the result is armiaZero and armiaJest false. For
        // example, flags [false, true, true] give numerArmii 1.
        for (int i = 0; i < manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length; i++)
        {
            if (manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i].wMiescie)
            {
                armiaWStrefie = manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza[i];
                numerArmii = i;
                i = manadzerTury.gracze[manadzerTury.aktualnyGracz].armieGracza.Length;
                armiaJest = true;
            }
            else
            {
                armiaWStrefie = armiaZero;
                armiaJest = false;
            }


        }
    }
}
