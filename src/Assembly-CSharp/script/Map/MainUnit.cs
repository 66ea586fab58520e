/*
 * Plays a bot's turn on the world map, acting only once its sleep timer spij runs out and it is
 * the current player. It confirms the start-of-turn panel, builds through EcoUnit, merges a
 * reinforcing army and buys units to fill supply. Later in the turn it scores target clusters
 * (Cele sharing a guard) by distance, danger and wanted resources, hands the best cluster's live
 * targets to MovUnit and ends the turn once movement stops. EcoUnit's shortfalls decide which
 * resources are wanted, while utilityC, obecne and ile carry data between scoring and the turn
 * steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUnit : MonoBehaviour
{
    /// <summary>
    /// Only the value 0 runs the reinforcement and buying step.
    /// </summary>
    public int Algorytm;
    public int numerGracza;
    public int frakcja;
    public TurnAndGame manadzerTury;
    /// <summary>
    /// Seconds to wait before acting; it counts down each frame while positive and is set to 0.125
    /// after buying.
    /// </summary>
    public float spij;
    public MovUnit mov;
    public EcoUnit eco;
    /// <summary>
    /// Five wanted-resource flags for gold, wood, iron, crystals and jasnostal, indexed by Cele
    /// rodzaj minus one.
    /// </summary>
    private bool[] porzadane;
    /// <summary>
    /// Targets of the last chosen cluster, kept so a later turn can resume moving towards them.
    /// </summary>
    private Cele[] obecne;
    /// <summary>
    /// Score per cluster number, sized lastOne + 1; 0 means unscored or worthless.
    /// </summary>
    private int[] utilityC;
    /// <summary>
    /// Set once the end-of-turn build has run; cleared by zakonczTure.
    /// </summary>
    private bool zbudowano;
    private bool dokup;
    /// <summary>
    /// Shared count: the number of level-3 units bought in Update, also overwritten by ocenaRyzyka
    /// with half the supply gap.
    /// </summary>
    private int ile;
    private bool tylkoraz;
    private bool reset;
    /// <summary>
    /// Index in armieGracza of the army that reinforcements are measured against.
    /// </summary>
    public int gluwna;
    public int zbieracz;
    /// <summary>
    /// Set when another army in the capital zone is merged; while false, the movement step below
    /// can start.
    /// </summary>
    public bool posilki;
    /// <summary>
    /// Marks that this turn's movement step has started, so it runs at most once per turn.
    /// </summary>
    private bool jedenIPol;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (spij <= 0)
        {
            // utilityC can only be sized once the grid's slot for the last cluster number is
            // filled, so allocation waits for it and happens once.
            if (mov.siatkaCeli[mov.placeHolder.lastOne] && !tylkoraz)
            {
                utilityC = new int[mov.placeHolder.lastOne + 1];
                tylkoraz = true;
            }
            if (!manadzerTury)
            {
                manadzerTury = FindObjectOfType<TurnAndGame>();
            }
            if (manadzerTury.aktualnyGracz == numerGracza)
            {
                // While the start-of-turn panel is up, the whole opening step runs in this single
                // frame.
                if (manadzerTury.poczatekTury.gameObject.activeSelf)
                {
                    manadzerTury.okPoczatek();
                    eco.zbuduj();
                    eco.czegoBrakuje();
                    if (Algorytm == 0)
                    {
                        manadzerTury.gracze[numerGracza].sprawdzanieZaopatrzenia();
                        // Acts only with more than 4 supply free: 35 of 40 used leaves 5, which
                        // qualifies.
                        if (manadzerTury.gracze[numerGracza].zaopatrzenie < manadzerTury.gracze[numerGracza].maksymalneZaopatrzenie - 4)
                        {
                            // An army standing in the capital zone other than the main one is
                            // selected through przyciskArmii and merged with mov.dolacz.
                            if (manadzerTury.gracze[numerGracza].stolicaGracza.strefa.armiaJest)
                            {
                                if (manadzerTury.gracze[numerGracza].stolicaGracza.strefa.armiaWStrefie != manadzerTury.gracze[numerGracza].armieGracza[gluwna])
                                {
                                    posilki = true;
                                    manadzerTury.movMan.przyciskArmii(manadzerTury.gracze[numerGracza].stolicaGracza.strefa.armiaWStrefie.numerArmii);
                                    mov.dolacz();
                                }
                            }
                            else if (manadzerTury.gracze[numerGracza].stolicaGracza.strefa.armiaWStrefie != manadzerTury.gracze[numerGracza].stolicaGracza.strefa.armiaZero)
                            {
                                posilki = true;
                                manadzerTury.movMan.przyciskArmii(manadzerTury.gracze[numerGracza].stolicaGracza.strefa.armiaWStrefie.numerArmii);
                                mov.dolacz();
                            }

                            // Free supply counts ileNaStart in the first turn and current use
                            // later. It is divided by the supply of unit type 2 for the faction,
                            // truncating, and one is dropped. A maximum of 40 with 20 used and a
                            // cost of 4 gives 4 units.
                            ile = manadzerTury.gracze[numerGracza].maksymalneZaopatrzenie;
                            if (manadzerTury.aktualnaTura <= 1)
                            {
                                ile -= manadzerTury.gracze[numerGracza].ileNaStart;
                            }
                            else
                            {
                                ile -= manadzerTury.gracze[numerGracza].zaopatrzenie;
                            }
                            ile /= manadzerTury.gracze[numerGracza].stolicaGracza.mojeTypy.typyJednostek[2].zaopatrzenie[manadzerTury.gracze[numerGracza].sprawdzanieFrakcji()];
                            ile--;
                            eco.kupJednostke(3, ile);
                            // Pauses the bot for an eighth of a second before its next step.
                            spij = 0.125f;
                        }
                    }

                }
                else
                {
                    if (!posilki && !jedenIPol)
                    {
                        jedenIPol = true;
                        // A non-empty obecnyCel means a trip from an earlier turn: it is reloaded
                        // from obecne and restarted from the army's current position. Otherwise
                        // targets are searched for anew.
                        if (mov.obecnyCel.Length != 0)
                        {
                            mov.obecnyCel = obecne;
                            mov.goOn = true;
                            mov.drone.poczatek = manadzerTury.movMan.aktualnaArmia.gameObject.transform.position;
                        }
                        else
                        {
                            radar();
                        }
                    } else if (!mov.goOn && !zbudowano)
                    {
                        // Builds only if the capital's once-per-turn flag is clear.
                        if (!manadzerTury.gracze[numerGracza].stolicaGracza.jedenNaTure)
                        {
                            eco.zbuduj();
                            eco.czegoBrakuje();
                            zbudowano = true;
                        }
                        // Scoring again before ending the turn leaves fresh targets in obecne and
                        // mov.obecnyCel for the next turn's resume step.
                        radar();
                        zakonczTure();
                    }
                }
            }
        }
        else
        {
            spij -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Scores every cluster within reach into utilityC. If any cluster scores above 0, hands that
    /// cluster's live targets to mov and starts it moving.
    /// </summary>
    public void szukanieCelu(int ktore) //ktore - do jakiego miejsca nas pchnąć, im mniejsze tym bliżej
    {
        int ileCelow = 0;
        int Number = 0;
        int Actual = 0;
        porzadane = new bool[5];
        mov.clussterOdleglosc = new float[mov.placeHolder.lastOne + 1];
        for (int i = 0; i < porzadane.Length; i++)
        {
            porzadane[i] = false;
        }
        // Slot 2 of each EcoUnit cost array holds the shortfall, so only resources still missing
        // for the current build count as wanted.
        if (eco.drewno[2] > 0)
        {
            porzadane[1] = true;
        }
        if (eco.zelazo[2] > 0)
        {
            porzadane[2] = true;
        }
        if (eco.krysztaly[2] > 0)
        {
            porzadane[3] = true;
        }
        if (eco.jasnostal[2] > 0)
        {
            porzadane[4] = true;
        }
        if (eco.złoto[2] > 0)
        {
            porzadane[0] = true;
        }

        // Tallies live targets per cluster. A target whose guard is dead zeroes its cluster's
        // count so far, and later live targets of that cluster count up again.
        for (int i = 0; i < mov.clussterLiczebnosc.Length; i++)
        {
            mov.clussterLiczebnosc[i] = 0;
        }

        for (int i = 0; i < mov.siatkaCeli.Length; i++)
        {
            if (mov.siatkaCeli[i])
            {
                if (!mov.siatkaCeli[i].sprawdz())
                {
                    mov.clussterLiczebnosc[mov.siatkaCeli[i].clusster] = 0;
                }
                else
                {
                    mov.clussterLiczebnosc[mov.siatkaCeli[i].clusster]++;
                }
            }
        }
        for (int i = 0; i < mov.siatkaCeli.Length; i++)
        {
            if (mov.siatkaCeli[i] && mov.siatkaCeli[i].strażnik)
            {
                // The distance from the current army to a cluster's guard is measured once per
                // call, and only for clusters with live targets. Unguarded clusters keep 0 and so
                // always fall inside the reach below.
                if (mov.clussterOdleglosc[mov.siatkaCeli[i].clusster] == 0)
                {
                    if (mov.clussterLiczebnosc[mov.siatkaCeli[i].clusster] > 0)
                    {
                        mov.clussterOdleglosc[mov.siatkaCeli[i].clusster] = mov.drone.obliczanieOdleglosci(manadzerTury.movMan.aktualnaArmia.gameObject.transform.position, mov.siatkaCeli[i].strażnik.gameObject.transform.position);
                    }
                }
            }
        }

        for (int i = 0; i < mov.siatkaCeli.Length; i++)
        {
            if (mov.siatkaCeli[i])
            {
                // Reach is maxPoints times ktore: a maxPoints of 10 at ktore 2 admits clusters
                // under 20 away. Clusters already scored in an earlier radar pass keep their score
                // and are skipped.
                if (mov.clussterOdleglosc[mov.siatkaCeli[i].clusster] < manadzerTury.movMan.aktualnaArmia.maxPoints * ktore)
                {
                    if (mov.siatkaCeli[i].clusster != 0)
                    {
                        if (mov.clussterLiczebnosc[mov.siatkaCeli[i].clusster] > 0)
                        {
                            if (utilityC[mov.siatkaCeli[i].clusster] == 0)
                            {
                                // Actual accumulates while consecutive targets share a cluster,
                                // which relies on the list keeping each cluster's members
                                // together. On a change of cluster, the previous cluster's score
                                // is stored first.
                                if (Number != mov.siatkaCeli[i].clusster)
                                {
                                    utilityC[Number] = Actual;
                                    Number = mov.siatkaCeli[i].clusster;
                                    if (Number != 0)
                                    {
                                        Actual = 5;
                                    }
                                    else
                                    {
                                        Actual = 0;
                                    }
                                    // The base score is 5, minus 2 when the guard is not weaker
                                    // than the army or plus 1 otherwise, then minus 3 for each
                                    // step of ktore above 1.
                                    if (mov.siatkaCeli[i].strażnik && !ocenaRyzyka(mov.siatkaCeli[i].strażnik.jednostkiNeutralne))
                                    {
                                        Actual -= 2;
                                    }
                                    else
                                    {
                                        Actual++;
                                    }
                                    Actual -= ((ktore - 1) * 3);
                                }
                                // A wanted resource adds 1. A building adds 1 more if it is not
                                // yet active for this player, but one already active resets the
                                // cluster's score so far to 0. For example, ktore 2, a weaker
                                // guard and an unowned wanted wood mine give 5 + 1 - 3 + 2 = 5.
                                if (mov.siatkaCeli[i].rodzaj == 1)
                                {
                                    if (porzadane[0])
                                    {
                                        Actual++;
                                        if (mov.siatkaCeli[i].budynek)
                                        {
                                            if (!mov.siatkaCeli[i].budynek.aktywnyDlaGracza[numerGracza])
                                            {
                                                Actual++;
                                            }
                                            else
                                            {
                                                Actual = 0;
                                            }
                                        }
                                    }
                                }
                                else if (mov.siatkaCeli[i].rodzaj == 2)
                                {
                                    if (porzadane[1])
                                    {
                                        Actual++;
                                        if (mov.siatkaCeli[i].budynek)
                                        {
                                            if (!mov.siatkaCeli[i].budynek.aktywnyDlaGracza[numerGracza])
                                            {
                                                Actual++;
                                            }
                                            else
                                            {
                                                Actual = 0;
                                            }
                                        }
                                    }
                                }
                                else if (mov.siatkaCeli[i].rodzaj == 3)
                                {
                                    if (porzadane[2])
                                    {
                                        Actual++;
                                        if (mov.siatkaCeli[i].budynek)
                                        {
                                            if (!mov.siatkaCeli[i].budynek.aktywnyDlaGracza[numerGracza])
                                            {
                                                Actual++;
                                            }
                                            else
                                            {
                                                Actual = 0;
                                            }
                                        }
                                    }
                                }
                                else if (mov.siatkaCeli[i].rodzaj == 4)
                                {
                                    if (porzadane[3])
                                    {
                                        Actual++;
                                        if (mov.siatkaCeli[i].budynek)
                                        {
                                            if (!mov.siatkaCeli[i].budynek.aktywnyDlaGracza[numerGracza])
                                            {
                                                Actual++;
                                            }
                                            else
                                            {
                                                Actual = 0;
                                            }
                                        }
                                    }
                                }
                                else if (mov.siatkaCeli[i].rodzaj == 5)
                                {
                                    if (porzadane[4])
                                    {
                                        Actual++;
                                        if (mov.siatkaCeli[i].budynek)
                                        {
                                            if (!mov.siatkaCeli[i].budynek.aktywnyDlaGracza[numerGracza])
                                            {
                                                Actual++;
                                            }
                                            else
                                            {
                                                Actual = 0;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
        utilityC[Number] = Actual; // the last cluster's, as the loop stores the others
        // Scans clusters from 1 for the highest positive score, with ties going to the lower
        // number; slot 0 is not scanned. The loop always ends in its first pass.
        while (true)
        {
            Actual = 0;
            Number = 0;
            for (int i = 1; i < utilityC.Length; i++)
            {
                if (utilityC[i] > Actual)
                {
                    Actual = utilityC[i];
                    Number = i;
                }
            }
            if (Actual != 0)
            {
                break;
            }
            else
            {
                return; // no cluster has a target left: none found
            }
        }
        Actual = Number;
        // obecne is sized by the cluster's tally, and filling stops once it is full. This keeps
        // the index in range even when the tally is lower than the number of live targets.
        ileCelow = mov.clussterLiczebnosc[Actual];
        Number = 0;
        obecne = new Cele[ileCelow];
        for (int i = 0; i < mov.siatkaCeli.Length; i++)
        {
            if (mov.siatkaCeli[i] && mov.siatkaCeli[i].clusster == Actual && mov.siatkaCeli[i].sprawdz())
            {
                obecne[Number] = mov.siatkaCeli[i];
                Number++;
            }
            if (Number == ileCelow)
            {
                break;
            }
        }
        mov.obecnyCel = obecne;
        mov.goOn = true;
        mov.drone.poczatek = manadzerTury.movMan.aktualnaArmia.gameObject.transform.position;
    }

    /// <summary>
    /// True only when the army's total supply strictly exceeds the enemies'. Otherwise ile becomes
    /// half the gap, e.g. 30 against 20 gives 5, and equal totals give 0 and false.
    /// </summary>
    public bool ocenaRyzyka(OddziałJednostek[] wrogowie)
    {
        bool silniejsi = false;
        int zaopatrzenieWrogow = liczenieZaopatrzenie(wrogowie);
        int zaopatrzenieArmii = liczenieZaopatrzenie(manadzerTury.movMan.aktualnaArmia.jednostki);
        if (zaopatrzenieArmii > zaopatrzenieWrogow)
        {
            silniejsi = true;
        }
        if (!silniejsi)
        {
            ile = (zaopatrzenieWrogow - zaopatrzenieArmii) / 2;
        }
        
        return silniejsi;
    }

    /// <summary>
    /// Sums, over the groups, each group's count times its per-unit supply for its faction: 10
    /// units costing 2 give 20.
    /// </summary>
    public int liczenieZaopatrzenie(OddziałJednostek[] kto)
    {
        int suma = 0;
        for (int i = 0; i < kto.Length; i++)
        {
            suma += kto[i].liczebność * kto[i].typ.zaopatrzenie[kto[i].frakcja];
        }
        return suma;
    }

    /// <summary>
    /// Clears the per-turn flags before handing the turn on, so the next turn starts its movement
    /// and build steps afresh.
    /// </summary>
    public void zakonczTure()
    {
        jedenIPol = false;
        zbudowano = false;
        manadzerTury.KoniecTury();
    }

    /// <summary>
    /// Clears all scores, then searches at reach 1, 2 and 3. Each pass that finds a positive score
    /// replaces mov's targets, so the last successful pass decides, choosing among scores kept from
    /// earlier passes too.
    /// </summary>
    public void radar()
    {
        for (int i = 0; i < utilityC.Length; i++)
        {
            utilityC[i] = 0;
        }
        for (int Range = 1; Range < 4; Range++)
        {
            szukanieCelu(Range);
        }
    }
}
