/*
 * Sets up a forest map in which the player army Sabrina starts with one level-1 unit of faction 2.
 * Race choice, capital, home key, intro and trees are hidden every frame. When the shared
 * objective counter changes, only the ghost at that index stays active, so each collected target
 * reveals the next guide. Losing the single unit means defeat.
 */
using UnityEngine;

public class Odkyj : MonoBehaviour
{
    public Armia Sabrina;
    public Duszek[] duszki;
    public LicznikDlaCelów cele;
    int poprzedni;
    public TurnAndGame turnManadzer;
    public Objetctives obj;
    public Wybory wybory;
    // Start is called before the first frame update
    void Start()
    {
        Sabrina.jednostki[0].poziomJednostki = 1;
        Sabrina.jednostki[0].liczebność = 1;
        Sabrina.jednostki[0].frakcja = 2;
        poprzedni = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (!wybory)
            wybory = FindObjectOfType<Wybory>();
        else
        {
            wybory.wyborFrakcji[0].gameObject.SetActive(false);
            wybory.brakWyboruRasy = true;
            wybory.nazwaIKolor.gameObject.SetActive(false);
        }
        if (!obj)
        {
            obj = FindObjectOfType<Objetctives>();
            obj.objectiveText.text = "Odnajdz się w puszczy";
        }
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
            // Runs only in the frame the turn manager is found.
            turnManadzer.wszystkieStolice[0].numerek = 2;
        }
        else
        {
            turnManadzer.wprowadzenie.gameObject.SetActive(false);
            turnManadzer.wszystkieStolice[0].gameObject.SetActive(false);
            turnManadzer.movMan.homeKey.gameObject.SetActive(false);
            turnManadzer.gracze[0].drzewka.gameObject.SetActive(false);
        }
        // poprzedni starts at 0, so nothing switches until the counter first moves; counter 2
        // enables only duszki[2].
        if (poprzedni != cele.licznik)
        {
            poprzedni = cele.licznik;
            for (int i = 0; i < duszki.Length; i++)
            {
                if (i == poprzedni)
                {
                    duszki[i].gameObject.SetActive(true);
                }
                else 
                {
                    duszki[i].gameObject.SetActive(false);
                }    
            }
        }
        if (Sabrina.jednostki[0].poziomJednostki == 0)
        {
            turnManadzer.przegrales();
        }
    }
}
