using UnityEngine;

public class MovUnit : MonoBehaviour
{
    public MainUnit main;//jest;
    public Cele[] siatkaCeli;//jest;
    public int[] clussterLiczebnosc;//jest;
    public float[] clussterOdleglosc;//jest;
    public SiatkaCeli placeHolder;//jest;
    public Probówka drone;//jest;
    public bool nope;//jest;
    public Cele[] obecnyCel;//jest;
    public int teraz;//jest;
    public bool goOn;//jest;
    int crrnt; //jest
    bool poczatek;//jest
    bool czekamyNaBitwe;//jest;
    public KratkaTerenu pobitwowe;//jest;


    // Start is called before the first frame update
    void Start()
    {
        placeHolder = FindObjectOfType<SiatkaCeli>();
        siatkaCeli = placeHolder.wszystkie;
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
            if ((drone.poruszanie == false && main.manadzerTury.movMan.aktualnaArmia.movementPoints < 1 && main.manadzerTury.movMan.aktualnaArmia.isMoving == false) || !main.manadzerTury.movMan.aktualnaArmia.aktywnosc)
            {
                Debug.Log("Ufff");
                goOn = false;
            }
        }
        
        if (goOn&&!poczatek)
        {
            crrnt = 0;
            przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
            drone.obecnyCel = obecnyCel[crrnt].gameObject.transform.position;
            poczatek = true;
        }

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
            if (obecnyCel[crrnt].zasób)
            {
                if (obecnyCel[crrnt].zasób.brakStrażnika == true)
                {
                    if (obecnyCel[crrnt].zasób.wZasiegu == true)
                    {
                        obecnyCel[crrnt].zasób.podniesienieZasobu();
                        koniec();
                    }
                    else
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                    }
                }
                else
                {
                    if (obecnyCel[crrnt].zasób.mojStraznik.wZasiegu&&nope==false && obecnyCel[crrnt].zasób.mojStraznik.zyje && main.manadzerTury.movMan.aktualnaArmia.isMoving==false)
                    {
                        for(int zeGra = 0; zeGra < main.manadzerTury.movMan.aktualnaArmia.jednostki.Length; zeGra++)
                        {
                            main.manadzerTury.movMan.aktualnaArmia.jednostki[zeGra].AIkontrolled = true;
                        }
                        obecnyCel[crrnt].zasób.mojStraznik.klikniecie();
                        obecnyCel[crrnt].zasób.mojStraznik.doBoju();
                        czekamyNaBitwe = true;
                        obecnyCel[crrnt].zasób.mojStraznik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
                        nope = true;
                        drone.poruszanie = false;
                        drone.reverseMovement = false;
                    }    
                    else if(obecnyCel[crrnt].zasób.mojStraznik.wZasiegu==false && obecnyCel[crrnt].zasób.mojStraznik.zyje && !drone.poruszanie && !drone.reverseMovement)
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                    }
                    else if (!obecnyCel[crrnt].zasób.mojStraznik.zyje && obecnyCel[crrnt].zasób.wZasiegu && !drone.poruszanie)
                    {
                        obecnyCel[crrnt].zasób.podniesienieZasobu();
                        koniec();
                    }
                    else if (!obecnyCel[crrnt].zasób.wZasiegu && !drone.poruszanie)
                    {
                        if (drone.kratka && drone.obliczanieOdleglosci(main.manadzerTury.movMan.aktualnaArmia.gameObject.transform.position, drone.kratka.transform.position) > 0.5f)
                        {
                            drone.kratka.klikniecie();
                            drone.poruszanie = false;
                        }
                        else
                        {
                            przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                        }
                    }
                    else if (!obecnyCel[crrnt].zasób.wZasiegu && drone.obliczanieOdleglosci(obecnyCel[crrnt].transform.position, drone.transform.position) < 0.5f && !drone.poruszanie && !drone.reverseMovement)
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                    }
                }
            }
            else if(obecnyCel[crrnt].budynek)
            {

                if (obecnyCel[crrnt].budynek.mojStraznik.wZasiegu && nope == false && obecnyCel[crrnt].budynek.mojStraznik.zyje && main.manadzerTury.movMan.aktualnaArmia.isMoving == false)
                {
                    for (int zeGra = 0; zeGra < main.manadzerTury.movMan.aktualnaArmia.jednostki.Length; zeGra++)
                    {
                        main.manadzerTury.movMan.aktualnaArmia.jednostki[zeGra].AIkontrolled = true;
                    }
                    obecnyCel[crrnt].budynek.mojStraznik.klikniecie();
                    obecnyCel[crrnt].budynek.mojStraznik.doBoju();
                    czekamyNaBitwe = true;
                    obecnyCel[crrnt].budynek.mojStraznik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
                    nope = true;
                    drone.poruszanie = false;
                    drone.reverseMovement = false;
                }
                else if (obecnyCel[crrnt].budynek.mojStraznik.wZasiegu == false && obecnyCel[crrnt].budynek.mojStraznik.zyje && !drone.poruszanie && !drone.reverseMovement)
                {
                    przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                }
                else if (!obecnyCel[crrnt].budynek.mojStraznik.zyje && obecnyCel[crrnt].budynek.wZasiegu&&!drone.poruszanie)
                {
                    obecnyCel[crrnt].budynek.klikniecie();
                    koniec();
                }
                else if (!obecnyCel[crrnt].budynek.wZasiegu&&!drone.poruszanie)
                {
                    if (drone.kratka && drone.obliczanieOdleglosci(main.manadzerTury.movMan.aktualnaArmia.gameObject.transform.position, drone.kratka.transform.position) > 0.5f)
                    {
                        drone.kratka.klikniecie();
                        drone.poruszanie = false;
                    }
                    else
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                    }
                }
                else if(!obecnyCel[crrnt].budynek.wZasiegu && drone.obliczanieOdleglosci(obecnyCel[crrnt].transform.position, drone.transform.position) < 0.5f && !drone.poruszanie && !drone.reverseMovement)
                {
                    przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                }
            }
            else if (obecnyCel[crrnt].ratusz)
            {

                if (obecnyCel[crrnt].ratusz.mojStraznik.wZasiegu && nope == false && obecnyCel[crrnt].ratusz.mojStraznik.zyje && main.manadzerTury.movMan.aktualnaArmia.isMoving == false)
                {
                    for (int zeGra = 0; zeGra < main.manadzerTury.movMan.aktualnaArmia.jednostki.Length; zeGra++)
                    {
                        main.manadzerTury.movMan.aktualnaArmia.jednostki[zeGra].AIkontrolled = true;
                    }
                    obecnyCel[crrnt].ratusz.mojStraznik.klikniecie();
                    obecnyCel[crrnt].ratusz.mojStraznik.doBoju();
                    czekamyNaBitwe = true;
                    obecnyCel[crrnt].ratusz.mojStraznik.walka.GetComponent<PrzyciskDoBoju>().przycisk();
                    nope = true;
                    drone.poruszanie = false;
                    drone.reverseMovement = false;
                }
                else if (obecnyCel[crrnt].ratusz.mojStraznik.wZasiegu == false && obecnyCel[crrnt].ratusz.mojStraznik.zyje && !drone.poruszanie && !drone.reverseMovement)
                {
                    przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                }
                else if (!obecnyCel[crrnt].ratusz.mojStraznik.zyje && obecnyCel[crrnt].ratusz.wZasiegu && !drone.poruszanie)
                {
                    obecnyCel[crrnt].ratusz.klikniecie();
                    koniec();
                    Debug.Log("Huh?");
                }
                else if (!obecnyCel[crrnt].ratusz.wZasiegu &&!drone.poruszanie)
                {
                    if (drone.kratka && drone.obliczanieOdleglosci(main.manadzerTury.movMan.aktualnaArmia.gameObject.transform.position, drone.kratka.transform.position) > 0.5f)
                    {
                        drone.kratka.klikniecie();
                        drone.poruszanie = false;
                    }
                    else
                    {
                        przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                    }
                }
                else if (!obecnyCel[crrnt].ratusz.wZasiegu&&drone.obliczanieOdleglosci(obecnyCel[crrnt].transform.position, drone.transform.position) < 0.5f && !drone.poruszanie && !drone.reverseMovement)
                {
                    przejscieArmia(main.manadzerTury.movMan.aktualnaArmia, obecnyCel[crrnt]);
                }

            }
        }
    }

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

    public void dolacz()
    {
        drone.poruszanie = true;
        drone.dolacz = true;
        drone.cel = main.manadzerTury.gracze[main.numerGracza].armieGracza[main.gluwna].transform.position;
        drone.obecnyCel = drone.cel;
    }


    public void koniec()
    {
        if (crrnt + 1 < obecnyCel.Length && obecnyCel[crrnt + 1]) {
            crrnt++;
            drone.obecnyCel = obecnyCel[crrnt].gameObject.transform.position;
            Debug.Log(crrnt);
        }
        else
        {
            goOn = false;
            crrnt = 0;
            clussterOdleglosc = new float[0];
            obecnyCel = new Cele[0];
        }
    }
}
