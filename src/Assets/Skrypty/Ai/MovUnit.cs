/*
 * Drives an AI player's army through an ordered list of targets, one step per frame during that
 * player's turn. Start counts the targets of the scene's SiatkaCeli per clusster. Update looks at
 * the current entry of obecnyCel, checks whether it holds a zasób, budynek or ratusz and whether
 * its guard lives and is in range, and then sends the Probówka drone out through przejscieArmia,
 * opens a battle, or collects the target and calls koniec to move on. The drone flags poruszanie
 * and reverseMovement are shared with Probówka and gate most steps here.
 */
using UnityEngine;

public class MovUnit : MonoBehaviour
{
    public MainUnit main;
    /// <summary>
    /// Holds SiatkaCeli.wszystkie as read in Start; null entries are skipped when counting.
    /// </summary>
    public Cele[] siatkaCeli;
    /// <summary>
    /// Number of non-null targets per clusster index, sized lastOne+1 in Start.
    /// </summary>
    public int[] clussterLiczebnosc;
    public float[] clussterOdleglosc;
    public SiatkaCeli placeHolder;
    public Probówka drone;
    /// <summary>
    /// Set once a battle has been started and cleared again by przejscieArmia, so the guard branch
    /// in Update fires only once per dispatch.
    /// </summary>
    public bool nope;
    /// <summary>
    /// Ordered targets walked by numerCelu; koniec replaces it with an empty array when the last
    /// one is done.
    /// </summary>
    public Cele[] obecnyCel;
    public int teraz;
    public bool goOn;
    int numerCelu;
    /// <summary>
    /// Set the first time goOn is seen and reset nowhere in this class, so the start step in Update
    /// runs only for that first goOn.
    /// </summary>
    bool poczatek;
    /// <summary>
    /// True from starting a battle until the post-battle click on pobitwowe.
    /// </summary>
    bool czekamyNaBitwe;
    public KratkaTerenu pobitwowe;


    // Start is called before the first frame update
    void Start()
    {
        placeHolder = FindObjectOfType<SiatkaCeli>();
        siatkaCeli = placeHolder.wszystkie;
        // Every clusster value must lie in 0..lastOne or the increment throws. Example: lastOne 2
        // and targets with clusster 0, 0 and 2 give counts [2, 0, 1].
        clussterLiczebnosc = new int[placeHolder.lastOne+1];
        for(int a = 0; a<siatkaCeli.Length; a++)
        {
            if (siatkaCeli[a])
            clussterLiczebnosc[siatkaCeli[a].clusster]++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (main.manadzerTury && main.manadzerTury.aktualnyGracz != main.numerGracza) return; // only in her turn
        if (main.manadzerTury) {
            // Ends the run when the drone is idle and the army has under one movement point and is
            // not moving, or when the army is inactive.
            if ((drone.poruszanie == false && main.manadzerTury.movMan.aktualnaArmia.movementPoints < 1 && main.manadzerTury.movMan.aktualnaArmia.isMoving == false) || !main.manadzerTury.movMan.aktualnaArmia.aktywnosc)
            {
                Debug.Log("Ufff");
                goOn = false;
            }
        }
        
        // Start step: dispatch toward the first target, then point drone.obecnyCel at the target's
        // own position, overriding any guard position przejscieArmia chose.
        if (goOn&&!poczatek)
        {
            numerCelu = 0;
            przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
            drone.obecnyCel = obecnyCel[numerCelu].gameObject.transform.position;
            poczatek = true;
        }

        // Post-battle handling takes priority over target logic. While the summary panel is up,
        // przyciskOkay dismisses it; on a later frame with the panel hidden, the first branch
        // clicks pobitwowe and stops the drone.
        if(czekamyNaBitwe)
        {
            if (!main.manadzerTury.walka && pobitwowe && !main.manadzerTury.manadzerWalki.podsumowanieWalki.activeSelf)
            {
                czekamyNaBitwe = false;
                pobitwowe.klikniecie();
                drone.poruszanie = false;
            }
            else if (!main.manadzerTury.walka && pobitwowe && main.manadzerTury.manadzerWalki.podsumowanieWalki.activeSelf)
            {
                main.manadzerTury.manadzerWalki.przyciskOkay();
            }
        }    
        else if (goOn)
        {
            // The target kind is tested in the order zasób, budynek, ratusz; the first one set
            // decides, and the three branches follow the same pattern.
            if (obecnyCel[numerCelu].zasób)
            {
                // Unguarded resource: collect it once in range, otherwise dispatch again each
                // frame until wZasiegu turns true.
                if (obecnyCel[numerCelu].zasób.brakStrażnika == true)
                {
                    if (obecnyCel[numerCelu].zasób.wZasiegu == true)
                    {
                        obecnyCel[numerCelu].zasób.podniesienieZasobu();
                        koniec();
                    }
                    else
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                    }
                }
                else
                {
                    // Guard reachable and alive, no battle opened yet for this dispatch and the
                    // army standing still: flag every unit as AI controlled, then open the battle
                    // through the guard and press its PrzyciskDoBoju. nope blocks a second start,
                    // and czekamyNaBitwe hands later frames to the post-battle step.
                    if (obecnyCel[numerCelu].zasób.mojStraznik.wZasiegu&&nope==false && obecnyCel[numerCelu].zasób.mojStraznik.zyje && main.manadzerTury.movMan.aktualnaArmia.isMoving==false)
                    {
                        for(int zeGra = 0; zeGra < main.manadzerTury.movMan.aktualnaArmia.jednostki.Length; zeGra++)
                        {
                            main.manadzerTury.movMan.aktualnaArmia.jednostki[zeGra].AIkontrolled = true;
                        }
                        obecnyCel[numerCelu].zasób.mojStraznik.klikniecie();
                        obecnyCel[numerCelu].zasób.mojStraznik.doBoju();
                        czekamyNaBitwe = true;
                        obecnyCel[numerCelu].zasób.mojStraznik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
                        nope = true;
                        drone.poruszanie = false;
                        drone.reverseMovement = false;
                    }    
                    else if(obecnyCel[numerCelu].zasób.mojStraznik.wZasiegu==false && obecnyCel[numerCelu].zasób.mojStraznik.zyje && !drone.poruszanie && !drone.reverseMovement)
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                    }
                    else if (!obecnyCel[numerCelu].zasób.mojStraznik.zyje && obecnyCel[numerCelu].zasób.wZasiegu && !drone.poruszanie)
                    {
                        obecnyCel[numerCelu].zasób.podniesienieZasobu();
                        koniec();
                    }
                    else if (!obecnyCel[numerCelu].zasób.wZasiegu && !drone.poruszanie)
                    {
                        if (drone.kratka && drone.obliczanieOdleglosci(main.manadzerTury.movMan.aktualnaArmia.gameObject.transform.position, drone.kratka.transform.position) > 0.5f)
                        {
                            drone.kratka.klikniecie();
                            drone.poruszanie = false;
                        }
                        else
                        {
                            przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                        }
                    }
                    else if (!obecnyCel[numerCelu].zasób.wZasiegu && drone.obliczanieOdleglosci(obecnyCel[numerCelu].transform.position, drone.transform.position) < 0.5f && !drone.poruszanie && !drone.reverseMovement)
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                    }
                }
            }
            else if(obecnyCel[numerCelu].budynek)
            {

                // Same guard handling as for a resource, but once its guard is dead the building
                // is entered through its own klikniecie.
                if (obecnyCel[numerCelu].budynek.mojStraznik.wZasiegu && nope == false && obecnyCel[numerCelu].budynek.mojStraznik.zyje && main.manadzerTury.movMan.aktualnaArmia.isMoving == false)
                {
                    for (int zeGra = 0; zeGra < main.manadzerTury.movMan.aktualnaArmia.jednostki.Length; zeGra++)
                    {
                        main.manadzerTury.movMan.aktualnaArmia.jednostki[zeGra].AIkontrolled = true;
                    }
                    obecnyCel[numerCelu].budynek.mojStraznik.klikniecie();
                    obecnyCel[numerCelu].budynek.mojStraznik.doBoju();
                    czekamyNaBitwe = true;
                    obecnyCel[numerCelu].budynek.mojStraznik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
                    nope = true;
                    drone.poruszanie = false;
                    drone.reverseMovement = false;
                }
                else if (obecnyCel[numerCelu].budynek.mojStraznik.wZasiegu == false && obecnyCel[numerCelu].budynek.mojStraznik.zyje && !drone.poruszanie && !drone.reverseMovement)
                {
                    przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                }
                else if (!obecnyCel[numerCelu].budynek.mojStraznik.zyje && obecnyCel[numerCelu].budynek.wZasiegu&&!drone.poruszanie)
                {
                    obecnyCel[numerCelu].budynek.klikniecie();
                    koniec();
                }
                else if (!obecnyCel[numerCelu].budynek.wZasiegu&&!drone.poruszanie)
                {
                    if (drone.kratka && drone.obliczanieOdleglosci(main.manadzerTury.movMan.aktualnaArmia.gameObject.transform.position, drone.kratka.transform.position) > 0.5f)
                    {
                        drone.kratka.klikniecie();
                        drone.poruszanie = false;
                    }
                    else
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                    }
                }
                else if(!obecnyCel[numerCelu].budynek.wZasiegu && drone.obliczanieOdleglosci(obecnyCel[numerCelu].transform.position, drone.transform.position) < 0.5f && !drone.poruszanie && !drone.reverseMovement)
                {
                    przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                }
            }
            else if (obecnyCel[numerCelu].ratusz)
            {

                if (obecnyCel[numerCelu].ratusz.mojStraznik.wZasiegu && nope == false && obecnyCel[numerCelu].ratusz.mojStraznik.zyje && main.manadzerTury.movMan.aktualnaArmia.isMoving == false)
                {
                    for (int zeGra = 0; zeGra < main.manadzerTury.movMan.aktualnaArmia.jednostki.Length; zeGra++)
                    {
                        main.manadzerTury.movMan.aktualnaArmia.jednostki[zeGra].AIkontrolled = true;
                    }
                    obecnyCel[numerCelu].ratusz.mojStraznik.klikniecie();
                    obecnyCel[numerCelu].ratusz.mojStraznik.doBoju();
                    czekamyNaBitwe = true;
                    obecnyCel[numerCelu].ratusz.mojStraznik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
                    nope = true;
                    drone.poruszanie = false;
                    drone.reverseMovement = false;
                }
                else if (obecnyCel[numerCelu].ratusz.mojStraznik.wZasiegu == false && obecnyCel[numerCelu].ratusz.mojStraznik.zyje && !drone.poruszanie && !drone.reverseMovement)
                {
                    przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                }
                else if (!obecnyCel[numerCelu].ratusz.mojStraznik.zyje && obecnyCel[numerCelu].ratusz.wZasiegu && !drone.poruszanie)
                {
                    obecnyCel[numerCelu].ratusz.klikniecie();
                    koniec();
                    Debug.Log("Huh?");
                }
                else if (!obecnyCel[numerCelu].ratusz.wZasiegu &&!drone.poruszanie)
                {
                    if (drone.kratka && drone.obliczanieOdleglosci(main.manadzerTury.movMan.aktualnaArmia.gameObject.transform.position, drone.kratka.transform.position) > 0.5f)
                    {
                        drone.kratka.klikniecie();
                        drone.poruszanie = false;
                    }
                    else
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                    }
                }
                else if (!obecnyCel[numerCelu].ratusz.wZasiegu&&drone.obliczanieOdleglosci(obecnyCel[numerCelu].transform.position, drone.transform.position) < 0.5f && !drone.poruszanie && !drone.reverseMovement)
                {
                    przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[numerCelu]);
                }

            }
        }
    }

    /// <summary>
    /// Makes kto the current army, places the drone on it and records that spot as drone.poczatek,
    /// which Probówka uses to choose a corner when going round an obstacle. The drone heads for the
    /// guard's position while the guard lives, otherwise for the target itself. The three kind
    /// checks are separate ifs, so a later kind overrides an earlier one, and if none is set
    /// drone.cel keeps its previous value. Clearing nope re-arms the battle branch in Update.
    /// </summary>
    public void przejscieArmia(Armia kto, Cele gdzie)
    {
        main.manadzerTury.movMan.aktualnaArmia = kto;
        drone.transform.position = kto.gameObject.transform.position;
        drone.poczatek = kto.gameObject.transform.position;
        if (gdzie.zasób)
        {
            if (gdzie.zasób.brakStrażnika)
            {
                drone.cel = gdzie.transform.position;
                drone.obecnyCel = drone.cel;
            }
            else if (gdzie.zasób.mojStraznik.zyje == false)
            {
                drone.cel = gdzie.transform.position;
            }
            else if (gdzie.zasób.mojStraznik.zyje == true)
            {
                drone.cel = gdzie.zasób.mojStraznik.transform.position;
            }
        }
        if (gdzie.budynek)
        {
            if(gdzie.budynek.mojStraznik.zyje == false)
            {
                drone.cel = gdzie.transform.position;
            }
            else
            {
                drone.cel = gdzie.budynek.mojStraznik.transform.position;
            }
        }
        if (gdzie.ratusz)
        {
            if (gdzie.ratusz.mojStraznik.zyje == false)
            {
                drone.cel = gdzie.transform.position;
            }
            else
            {
                drone.cel = gdzie.ratusz.mojStraznik.transform.position;
            }
        }
        drone.poruszanie = true;
        drone.obecnyCel = drone.cel;
        nope = false;
    }

    /// <summary>
    /// Sends the drone toward the player's army armieGracza[main.gluwna]; the dolacz flag makes
    /// Probówka click that army once the current army is within 1.5 of it.
    /// </summary>
    public void dolacz()
    {
        drone.poruszanie = true;
        drone.dolacz = true;
        drone.cel = main.manadzerTury.gracze[main.numerGracza].armieGracza[main.gluwna].transform.position;
        drone.obecnyCel = drone.cel;
    }


    /// <summary>
    /// Advances only if a next entry exists and is set; a null or destroyed entry ends the run
    /// early. Example: with three targets and numerCelu 1 it moves to 2; at 2 the test 3 &lt; 3
    /// fails and the run resets. Only drone.obecnyCel moves here, so the next dispatch comes from
    /// Update.
    /// </summary>
    public void koniec()
    {
        if (numerCelu + 1 < obecnyCel.Length && obecnyCel[numerCelu + 1]) {
            numerCelu++;
            drone.obecnyCel = obecnyCel[numerCelu].gameObject.transform.position;
            Debug.Log(numerCelu);
        }
        else
        {
            goOn = false;
            numerCelu = 0;
            clussterOdleglosc = new float[0];
            obecnyCel = new Cele[0];
        }
    }
}
