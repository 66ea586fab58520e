/*
 * Starts a match when the go button is clicked. start prepares the map and fog, centers the camera
 * on player 0's first army and places each capital at the point MiejsceStolicy reported. It then
 * copies player names and colors from Wybory and, outside PvP, adjusts neutral unit stats by
 * difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rozpoczecie : MonoBehaviour
{
    public KameraControl kamera;
    public MovementManager movMan;

    public Button go;
    public GameObject poczatekTury;

    public Stolica[] stolica;
    public Vector3[] punktStolicy;
    public StrefaStolicy[] strefa;

    public bool wystartowano = false;

    public GameObject[] UI;

    public GameObject ładowanie;

    public Typy netural;

    public Wybory wybór;

    public TurnAndGame manadzerTury;

    public Color[] kolorkiGraczy;

    public int[] numerekGracza;

    // Start is called before the first frame update
    void Start()
    {
        go.onClick.AddListener(start);
    }

    // Update is called once per frame
    void Update()
    {
        if(!wybór)
        {
            wybór = FindObjectOfType<Wybory>();
        }
    }

    public void start()
    {
        ładowanie.gameObject.SetActive(true);
        kamera.blokadaRuchu = false;

        movMan.rozpoczecieMapy();
        movMan.fog.rozpoczecieMapy();

        movMan.aktualnaArmia = manadzerTury.gracze[0].armieGracza[0];
        // Takes the army's x and y but keeps the camera at z -10.
        kamera.gameObject.transform.position = new Vector3(movMan.aktualnaArmia.gameObject.transform.position.x, movMan.aktualnaArmia.gameObject.transform.position.y, -10);

        go.gameObject.SetActive(false);
        // manadzerTury.liczbaGraczy bounds stolica, punktStolicy and strefa, while the naming loop
        // below uses wybór.liczbaGraczy instead.
        for (int i = 0; i < manadzerTury.liczbaGraczy; i++)
        {
            stolica[i].gameObject.SetActive(true);
            stolica[i].gameObject.transform.position = punktStolicy[i];
            strefa[i].sprawdzenieStrefy();
        }

        for (int i = 0; i < wybór.liczbaGraczy; i++)
        {
            // An empty name falls back to "Gracz".
            if (wybór.nazwaGraca[i] != "")
            {
                manadzerTury.gracze[i].gameObject.name = wybór.nazwaGraca[i];
            }
            else
            {
                manadzerTury.gracze[i].gameObject.name = "Gracz";
            }

            manadzerTury.gracze[i].kolorGracza = wybór.kolorGraca[i];
        }

        poczatekTury.gameObject.SetActive(true);

        for (int i = 0; i < UI.Length; i++)
        {
            UI[i].gameObject.SetActive(true);
        }

        wystartowano = true;

        if(!wybór.PvP)
        {
            // Difficulty 0 lowers every neutral attack and defense by 2 with a floor of 0, so an
            // attack of 1 becomes 0. Difficulty 2 raises them by 2 with no cap, and any other
            // value leaves them unchanged.
            if(wybór.wyborTrudnosci.value == 0)
            {
                for(int j = 0; j < netural.typyJednostek.Length; j++)
                {
                    // The inner bound comes from type 0's nazwa array, so every type's atak and
                    // obrona arrays need at least that many entries.
                    for (int i = 0; i < netural.typyJednostek[0].nazwa.Length; i++)
                    {
                        netural.typyJednostek[j].atak[i] -= 2;
                        if (netural.typyJednostek[j].atak[i] < 0)
                        {
                            netural.typyJednostek[j].atak[i] = 0;
                        }
                        netural.typyJednostek[j].obrona[i] -= 2;
                        if (netural.typyJednostek[j].obrona[i] < 0)
                        {
                            netural.typyJednostek[j].obrona[i] = 0;
                        }
                    }
                }
            }
            else if (wybór.wyborTrudnosci.value == 2)
            {
                for (int j = 0; j < netural.typyJednostek.Length; j++)
                {
                    for (int i = 0; i < netural.typyJednostek[0].nazwa.Length; i++)
                    {
                        netural.typyJednostek[j].atak[i] += 2;
                        netural.typyJednostek[j].obrona[i] += 2;
                    }
                }
            }

        }

        wybór.nazwaIKolor.gameObject.SetActive(false);
        ładowanie.gameObject.SetActive(false);
    }
}
