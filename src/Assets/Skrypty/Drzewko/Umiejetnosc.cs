/*
 * One skill node in a skill tree. Every frame it tints its own Image green if the current player
 * has completed it and white otherwise, using the turn manager reached through Drzewka.
 */
using UnityEngine;
using UnityEngine.UI;


public class Umiejetnosc : MonoBehaviour
{
    public bool[] ukonczone;
    public int[] wymagania;
    public bool alboAlbo;
    public string nazwa;
    public string text;
    public Sprite obraz;
    public Button ja;
    public string efekt;
    public int[] wykluczaSie;
    public Drzewka drzewka;
    // Start is called before the first frame update
    void Start()
    {
        ja = gameObject.GetComponent<Button>();
    }

    // Update is called once per frame
    void Update()
    {
        if (drzewka == null)
        {
            drzewka = FindObjectOfType<Drzewka>();
        }
        if (ja == null)
        {
            ja = gameObject.GetComponent<Button>();
        }
        // ukonczone is indexed by the current player's number, so it needs an entry for every
        // player index aktualnyGracz can take.
        if (ukonczone[drzewka.manadzerTury.aktualnyGracz] == true)
        {
            gameObject.GetComponent<Image>().color = new Color(0, 255, 0);
        }
        else
        { gameObject.GetComponent<Image>().color = new Color(255, 255, 255); }
    }
}
