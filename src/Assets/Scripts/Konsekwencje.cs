/*
 * Scripts a story map. It starts an intro dialogue on turn 1 and hides tutorial and tree UI every
 * frame. After the last hunter event's guard dies, with no battle or summary showing, it enters an
 * elimination phase whose objective counts living villager and raider armies. Once the ending
 * dialogue is gone, it runs the final battle once, first strengthening the player's villagers by
 * how each side fared; beating finał wins.
 */
using UnityEngine;

public class Konsekwencje : MonoBehaviour
{
    public MenadzerGracza gracz;
    public NeutralArmii finał;
    public NeutralArmii[] armieLudzi;
    public NeutralArmii[] armieMroczni;
    public NeutralArmii ziutek;
    public EventJednostki ostatniŁowczy;
    public int liczbaLudzi;
    public int liczbaMroczni;
    public bool eliminationFaze;
    public GameObject mieszkańcyWizja;
    public GameObject łowcyWizja;
    public DialogBox expositionDump;
    public Dialog wprowadzenie;
    public DialogBox ending;
    public Dialog owcaDialog;
    Armia sabrina;
    OddziałJednostek mieszkancy;
    bool odpal;
    bool finale;
    bool wprowadzono;
    bool owca;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (gracz.manadzerTury.aktualnaTura == 1 && !wprowadzono)
        {
            wprowadzono = true;
            wprowadzenie.uruchomDialog();
        }
        if (gracz.manadzerTury)
        {
            gracz.manadzerTury.wprowadzenie.gameObject.SetActive(false);
            gracz.drzewka.gameObject.SetActive(false);
            gracz.manadzerTury.samouczek = false;
        }
        if (!ostatniŁowczy.przeciwnik.zyje && !owca && !gracz.manadzerTury.manadzerWalki.podsumowanieWalki.gameObject.activeSelf && !gracz.manadzerTury.manadzerWalki.walka)
        {
            eliminationFaze = true;
            owca = true;
            owcaDialog.uruchomDialog();
        }
        // Once the exposition dialogue object is gone, the hunters' vision is shown and ziutek
        // hidden, repeated every frame.
        if (!expositionDump.dialog)
        {
            łowcyWizja.gameObject.SetActive(true);
            ziutek.gameObject.SetActive(false);
        }
        if (!eliminationFaze)
        {
            gracz.manadzerTury.cele.objectiveText.text = "Wróć do Wioski";
        }
        else
        {
            if (!odpal)
            {
                mieszkańcyWizja.gameObject.SetActive(true);
            }
            liczenie();
            gracz.manadzerTury.cele.objectiveText.text = "Pozostało: " + liczbaLudzi + " grup mieszkańców\nPozostało: " + liczbaMroczni + " najeżdźców";
        }
        if (!finał.zyje)
        {
            gracz.manadzerTury.wygrałes();
            gracz.manadzerTury.wynik.text = "I tak to sie zmieniło";
        }
        if (!ending.dialog && !finale)
        {
            finale = true;
            // Uses the selected army as the player's. Its first empty slot becomes a level-2,
            // faction-0 villager unit. If no slot is empty, no villagers are added but the battle
            // still starts.
            finał.armiaWZasiegu = gracz.manadzerTury.movMan.aktualnaArmia;
            sabrina = gracz.manadzerTury.movMan.aktualnaArmia;
            for (int i = 0; i < sabrina.jednostki.Length; i++)
            {
                if (sabrina.jednostki[i].poziomJednostki == 0)
                {
                    mieszkancy = sabrina.jednostki[i];
                    break;
                }
            }
            if (mieszkancy)
            {
                liczenie();
                mieszkancy.poziomJednostki = 2;
                mieszkancy.frakcja = 0;
                // Branches are checked in order, and the last one that can match applies. All
                // villager armies alive and no raiders gives 15 villagers and the largest buffs to
                // unit type 1. No raiders with more than 3 groups gives 12; exactly one raider
                // gives 7 plus 5 damage. Fewer than 4 raiders with at least 2 groups gives 5 plus
                // 5 life; otherwise 5 if at least 2 groups remain. Example: 5 villager armies with
                // 4 alive and no raiders fails the first test (4 ≠ 5) and gets 12.
                if (liczbaLudzi == armieLudzi.Length && liczbaMroczni == 0)
                {
                    mieszkancy.liczebność = 15;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].obrazeniaMin[0] += 5;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].obrazeniaMaks[0] += 5;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].zycie[0] += 8;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].inicjatywa[0] += 2;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].predkosc[0] += 2;
                }
                else if (liczbaMroczni == 0 && liczbaLudzi > 3)
                {
                    mieszkancy.liczebność = 12;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].obrazeniaMin[0] += 2;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].obrazeniaMaks[0] += 2;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].zycie[0] += 5;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].inicjatywa[0] += 3;
                }
                else if (liczbaMroczni == 1)
                {
                    mieszkancy.liczebność = 7;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].obrazeniaMin[0] += 5;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].obrazeniaMaks[0] += 5;
                }
                else if (liczbaMroczni < 4 && liczbaLudzi >= 2)
                {
                    mieszkancy.liczebność = 5;
                    gracz.stolicaGracza.mojeTypy.typyJednostek[1].zycie[0] += 5;
                }
                else if (liczbaLudzi >= 2)
                {
                    mieszkancy.liczebność = 5;
                }
            }
            finał.wZasiegu = true;
            finał.klikniecie();
            finał.doBoju();
            finał.walka.GetComponent<PrzyciskDoBoju>().przycisk();
        }
    }
    /// <summary>
    /// Recounts both sides from zero, so repeated calls never accumulate.
    /// </summary>
    public void liczenie()
    {
        liczbaLudzi = 0;
        liczbaMroczni = 0;
        for (int i = 0; i < armieLudzi.Length; i++)
        {
            if (armieLudzi[i].zyje)
                liczbaLudzi++;
        }
        for (int i = 0; i < armieMroczni.Length; i++)
        {
            if (armieMroczni[i].zyje)
                liczbaMroczni++;
        }
    }
}
