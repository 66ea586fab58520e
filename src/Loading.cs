/*
 * Animates a loading label by cycling through three texts, advancing one step every 0.45 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Text tekstowanie;
    private float licznik;
    private int tyk;

    void Start()
    {

        licznik = 0.45f;
        tyk = 0;
    }

    // Update is called once per frame
    void Update()
    {
        licznik -= Time.deltaTime;
        if (licznik <= 0)
        {
            tyk+=1;
            // tyk cycles 1, 2, 0, so the label shows two dots, then one, then three, and repeats.
            if (tyk > 2) {
                tyk = 0;
            }
            if (tyk == 1)
            {
                tekstowanie.text = "Ładowanie..";
            }
            else if (tyk == 2)
            {
                tekstowanie.text = "Ładowanie.";
            }
            else if (tyk == 0)
            {
                tekstowanie.text = "Ładowanie...";
            }
            licznik = 0.45f;
        }
    }
}
