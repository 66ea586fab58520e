/*
 * A setup screen controller. Each frame it reads player names from the input fields and colours
 * from the RGB sliders. It shows the race and difficulty panels before the game starts and hides
 * them once it has started. Difficulty is left hidden in PvP, and the race panel is kept hidden
 * when race choice is off. The no-build mode turns off player 0's capital, income and supply and
 * rewires the capital's exit button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Wybory : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    public GameObject Rasa, poziomTrudnosci;
    public Dropdown[] wyborFrakcji;
    public Dropdown wyborTrudnosci;
    public Rozpoczecie start;
    public GameObject nazwaIKolor;
    public InputField[] nazwa;
    public Slider[] red, green, blue;
    public Image[] próbnik;
    public Color[] kolorGraca;
    public string[] nazwaGraca;
    public bool PvP;
    public int liczbaGraczy;
    public bool brakWyboruRasy;
    public bool noBuild;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }else
        {
            if (noBuild)
            {
                manadzerTury.wszystkieStolice[0].gameObject.SetActive(false);
                manadzerTury.movMan.homeKey.gameObject.SetActive(false);
                manadzerTury.gracze[0].przyrostZloto = 0;
                manadzerTury.gracze[0].maksymalneZaopatrzenie = 0;
                manadzerTury.wszystkieStolice[0].wyjscie.onClick.RemoveListener(alternate); // once, not once a frame
                manadzerTury.wszystkieStolice[0].wyjscie.onClick.AddListener(alternate);
                manadzerTury.movMan.noBuild = noBuild;
            }
        }

        // Runs every frame and sets capital 0's faction number from player 0's faction check.
        if (brakWyboruRasy)
        {
            manadzerTury.wszystkieStolice[0].numerek = manadzerTury.gracze[0].sprawdzanieFrakcji();
        }

        // liczbaGraczy must not exceed the length of any of these arrays.
        for (int i = 0; i < liczbaGraczy; i++)
        {
            // Slider values are used directly as colour channels, so the sliders need a 0 to 1
            // range.
            kolorGraca[i] = new Color(red[i].value, green[i].value, blue[i].value);

            próbnik[i].color = kolorGraca[i];

            nazwaGraca[i] = nazwa[i].text;
        }

        if(!start)
        {
            start = FindObjectOfType<Rozpoczecie>();
        }

        // Before the start, PvP never shows the difficulty panel, and nothing here hides a panel
        // that was shown before PvP was set.
        if (start.wystartowano)
        {
            Rasa.gameObject.SetActive(false);
            poziomTrudnosci.gameObject.SetActive(false);
        }else if(!start.wystartowano)
        {
            Rasa.gameObject.SetActive(true);
            if(!PvP)
            {
                poziomTrudnosci.gameObject.SetActive(true);
            }
        }

        // Placed after the panel logic so it overrides it and the race panel stays hidden.
        if(brakWyboruRasy)
        {
            Rasa.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hooked to capital 0's exit button in no-build mode; hides that capital's unit info panel.
    /// </summary>
    public void alternate()
    {
        manadzerTury.wszystkieStolice[0].infoOJednostkach.SetActive(false);
    }
}
