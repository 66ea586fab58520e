/*
 * Starts a battle: once go is set, Update counts licznik down and then calls przycisk once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PrzyciskDoBoju : MonoBehaviour
{
    public Button ja;
    public OddziałJednostek[] stronaAtakujaca;
    public OddziałJednostek[] stronaBroniaca;
    public NeutralArmii armia;
    public bool go;
    public float licznik;

    public ManadzerWalki walki;
    void Start()
    {
        
    }

    void Update()
    {
        if (!walki) {
            walki = FindObjectOfType<ManadzerWalki>();
        }
        if (go) {
            licznik -= Time.deltaTime;
            if (licznik <= 0) {
                przycisk();
            }
        }
    }

    public void przycisk() {
        if (armia)
        {
            armia.walki.ładowanie.gameObject.SetActive(true);
        }
        for (int c = 0; c<stronaAtakujaca.Length; c++)
        {
            // Attackers get battle numbers 0 upward and defenders 5 upward, so a stack 0 defender
            // is number 5.
            walki.armiaAtakujaca[c] = stronaAtakujaca[c];
            stronaAtakujaca[c].numerWWalce = c;
            walki.armiaBroniaca[c] = stronaBroniaca[c];
            walki.armiaBroniaca[c].numerWWalce = c + 5;
            walki.manadzerTury.walka = true;
        }
        if (armia)
        {
            // Outside PvP the clicked neutral army defends, unless movMan.bronaArmia names another
            // defender; walki.bruni must be set before miejsceWalki reads it below.
            if (!walki.movMan.pVp) {
                walki.atakuje = armia.atakującaArmia.gameObject;
                if (!walki.movMan.bronaArmia)
                {
                    armia.walki.bruni = armia.gameObject;
                }
                else
                {
                    walki.bruni = walki.movMan.bronaArmia.gameObject;
                }
            }
        }

        walki.muzyka.dzwiek(1);
        // Without a neutral army, the battle uses field 0.
        walki.rozpoczecieWalki(armia ? armia.numerPola : 0);
        walki.miejsceWalki = walki.bruni.gameObject.transform;

        walki.movMan.panelSpotkania.SetActive(false);
        // Clearing go stops Update from calling przycisk again.
        go = false;


    }

}
