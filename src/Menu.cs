/*
 * Settings menu: each frame it reads the sound and speed sliders and the chat and tutorial
 * toggles, and pushes their values into the music, movement, combat and turn managers. Escape or
 * the close button opens and closes the menu screen, and the save panel opens and closes with it.
 * The interface-size slider rescales every listed UI object, but only when its value changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public GameObject menuScreen;
    public Button zamknij;
    public Button wyjscZGry;
    public Slider Dzwiek;
    public Slider predkosc;
    public Toggle czat;
    public Toggle tutorial;
    public float mnoznikDzwieku;
    public float mnoznikPredkosci;
    public bool czyCzat;
    public GameObject panelDoPisania;

    public MusicManadzer muzyka;
    public MovementManager poruszanie;
    public ManadzerWalki walka;

    public GameObject[] UI;
    public GameObject UIWalki;
    public GameObject[] numerkiWWalce;

    public Slider wielkoscInterfacu;
    private float aktualnaSkala;

    public GameObject zapisy;

    void Start()
    {
        // Both multipliers and sliders start at 1; sound tops out at 1 and speed can go up to 3.
        mnoznikDzwieku = 1;
        mnoznikPredkosci = 1;
        Dzwiek.value = 1;
        Dzwiek.maxValue = 1;
        predkosc.value = 1;
        predkosc.maxValue = 3;

        zamknij.onClick.AddListener(zamkni);
        wyjscZGry.onClick.AddListener(wyjdzZGry);

        czyCzat = false;
        czat.isOn = false;
    }

    void Update()
    {
        mnoznikDzwieku = Dzwiek.value;
        mnoznikPredkosci = predkosc.value;
        czyCzat = czat.isOn;
        // The typing panel is shown or hidden every frame to match the chat toggle.
        panelDoPisania.gameObject.SetActive(czyCzat);
        muzyka.mnoznikGlosnosci = mnoznikDzwieku;
        poruszanie.mnoznikSpeedu = mnoznikPredkosci;
        walka.mnoznikSpeedu = mnoznikPredkosci;
        poruszanie.manadzerTury.samouczek = tutorial.isOn;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            zamkni();
        }

        // aktualnaSkala starts at 0, so the first frame applies the slider's scale unless the
        // slider is also at 0; every target gets a z scale of 0.
        if (aktualnaSkala != wielkoscInterfacu.value)
        {
            aktualnaSkala = wielkoscInterfacu.value;
            for (int b = 0; b < UI.Length; b++)
            {
                UI[b].gameObject.transform.localScale = new Vector3(aktualnaSkala, aktualnaSkala, 0);
            }

            UIWalki.gameObject.transform.localScale = new Vector3(aktualnaSkala, aktualnaSkala, 0);

            for (int a = 0; a < numerkiWWalce.Length; a++)
            {
                numerkiWWalce[a].gameObject.transform.localScale = new Vector3(aktualnaSkala, aktualnaSkala, 0);
            }


        }
    }

    public void wyjdzZGry()
    {
        Application.Quit();
    }

    public void zamkni()
    {
        // Closing also clears interfejsOn and hides the saves; opening shows the saves only when
        // manadzerTury.opowiesc is set.
        if (menuScreen.gameObject.activeSelf)
        {
            menuScreen.gameObject.SetActive(false);
            poruszanie.interfejsOn = false;
            zapisy.gameObject.SetActive(false);
        }
        else
        {
            menuScreen.gameObject.SetActive(true);
            if (poruszanie.manadzerTury.opowiesc) {
                zapisy.gameObject.SetActive(true);
            }
        }
    }
}
