using UnityEngine;
using UnityEngine.UI;

public class SzkieletEkspansja : MonoBehaviour
{
    public GameObject panelBudowy;

    /// <summary>
    /// Three build options per level for levels one to four, plus the exit button. The class holds
    /// references and runs no logic.
    /// </summary>
    public Button zlotoPoziomJeden, zaopatrzeniePoziomJeden, zasobyPoziomJeden,
        zaopatrzeniePoziomDwa, zasobyPoziomDwa, zlotoPoziomDwa,
        zasobyPoziomTrzy, zlotoPoziomTrzy, zaopatrzeniePoziomTrzy,
        zlotoPoziomCztery, zaopatrzeniePoziomCztery, zasobyPoziomCztery,
        wyjscie;
    public Image[] zbudowano;

    public Text[] koszt;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
