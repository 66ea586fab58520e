using UnityEngine;

/// <summary>
/// Holds one scripted conversation. lewy, duzy, calyDialog and imie are parallel arrays indexed by
/// line.
/// </summary>
public class Dialog : MonoBehaviour
{
    public bool[] lewy;                     // czy obrazek postaci jest z lewej/prawej
    public bool[] duzy;                     // czy obrazek postaci jest dużą postacią
    public string[] calyDialog;             // kolejne linijki dialogu
    public string[] imie;                   // imiona postaci wypowiadających się w poszczególnych liniach dialogu
    public DialogManadz manadzer;
    public int obecnaLinia;                 // obecna linia wyświetlana na canvasie
    public bool wyswietlanie;               // czy wyświetlany jest dialog
    public int dlugosc;

    private bool blokada;

    // zapisuje czy miał być wywołany dialog z odpowiadającej mu hitobxy
    private bool[] bylo;

    public bool kabooom;

    public bool pan;

    // Start is called before the first frame update
    void Start()
    {
        dlugosc = calyDialog.Length;
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzer)
            manadzer = FindObjectOfType<DialogManadz>();

        // When display ends, the camera lock is released once. blokada makes this run only on the
        // first frame after wyswietlanie goes false.
        if(!wyswietlanie)
        {
            if(blokada)
            {
                blokada = false;
                manadzer.movman.Kamera.GetComponent<KameraControl>().blokadaRuchu  = blokada;
            }
        }
    }

    public void uruchomDialog()
    {
        obecnaLinia = 0;                // pozwala wyłapać dialog od pierwszej linijki


        blokada = true;
        manadzer.movman.Kamera.GetComponent<KameraControl>().blokadaRuchu = blokada;
        manadzer.aktualnyDialog = gameObject.GetComponent<Dialog>();
        wyswietlanie = true;
        manadzer.obecnyText = calyDialog[0].ToCharArray();               // w tablicy charów zapisuje ciąg charów z obecnej linii dialogu
        manadzer.wyswietlanie = true;                                    // wysyła linię dialogową do dialog managera, który ją wyświetla na canvasie rozgrywki
        // The UI stays hidden until wylaczBlokade turns it back on.
        for (int i = 0; i < manadzer.movman.UI.Length; i++)      // dezaktywuje UI, by nie można przypadkiem było użyć przycisku podczas dialogu
        {
            manadzer.movman.UI[i].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Releases the camera and brings the UI back. During a battle the UI stays hidden.
    /// </summary>
    public void wylaczBlokade()
    {
        blokada = false;
        manadzer.movman.Kamera.GetComponent<KameraControl>().blokadaRuchu = false;
        manadzer.not = false;
        if (!manadzer.movman.manadzerTury.manadzerWalki.walka)
        {
            for (int i = 0; i < manadzer.movman.UI.Length; i++)
            {
                manadzer.movman.UI[i].gameObject.SetActive(true);
            }
        }
    }
}
