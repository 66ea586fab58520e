/*
 * Counts the enemies in przeciwnicy that are still alive on every frame and shows that count as
 * the objective. Once none is left it declares victory, with the current turn as the score.
 */
using UnityEngine;

public class Wygrana : MonoBehaviour
{
    public NeutralArmii[] przeciwnicy;
    public int liczbaPrzeciwników;
    public bool wygranie;
    public Objetctives celMisji;
    public TurnAndGame manadzerTury;

    public bool juz;

    // Start is called before the first frame update
    void Start()
    {
        // juz is set to true here and cleared on the win, so wygrałes runs only once.
        juz = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(!celMisji)
        {
            celMisji = FindObjectOfType<Objetctives>();
        }
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }

        sprawdzenie();
        if(wygranie == true && juz == true)
        {
            juz = false;
            manadzerTury.wygrałes();
            manadzerTury.wynik.text = "Wynik: " + manadzerTury.aktualnaTura;
        }
        if(celMisji)
        {
            celMisji.objectiveText.text = "Pozostali przeciwnicy: " + liczbaPrzeciwników;
        }
    }

    public void sprawdzenie()
    {
        // An empty przeciwnicy array counts as won, with zero enemies.
        wygranie = true;
        liczbaPrzeciwników = 0;
        for (int i = 0; i < przeciwnicy.Length; i++)
        {
            if(przeciwnicy[i].zyje == true)
            {
                wygranie = false;
                liczbaPrzeciwników++;
            }
        }
    }
}
