/*
 * Shows a hint window that follows the mouse. goOn sets the text and opens the window only while
 * the manager's samouczek is on and no interface is open; shutUP closes it. While the window is
 * shown, Update keeps it 15 pixels above the cursor and closes it as soon as movMan.interfejsOn
 * becomes true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public bool wyswietlam;
    public Text tresc;
    public GameObject okienko;
    public TurnAndGame manadzerTury;
    private Vector3 cel;
    /// <summary>
    /// Zasoby sets this after a guarded resource is picked up; from then on Zasoby no longer calls
    /// goOn on hover.
    /// </summary>
    public bool zasoby;
    public bool przeciwnik;
    public int stolica;
    public bool kopalnia;
    public int ratusz;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(manadzerTury == null)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        if (wyswietlam)
        {
            cel = Input.mousePosition;
            cel = new Vector3(cel.x, cel.y + 15, 0);
            okienko.gameObject.transform.position = cel;
            if (manadzerTury.movMan.interfejsOn)
            {
                shutUP();
            }
        }
    }
    public void goOn(string co)
    {
        if (manadzerTury.samouczek && !manadzerTury.movMan.interfejsOn)
        {
            tresc.text = co;
            wyswietlam = true;
            okienko.gameObject.SetActive(true);
        }
            
    }
    public void shutUP()
    {
        wyswietlam = false;
        okienko.gameObject.SetActive(false);
    }
}
