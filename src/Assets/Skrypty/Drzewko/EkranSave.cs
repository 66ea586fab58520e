/*
 * Wires the save, load and delete buttons to the story save manager once a story game is running.
 * Each frame it looks up a missing SavingOpowiesc or TurnAndGame. Once manadzerTury.opowiesc is
 * true, it hands the three buttons to the save manager and binds their clicks to Save, Load and
 * delete.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EkranSave : MonoBehaviour
{

    public SavingOpowiesc saveManadzer;
    public TurnAndGame manadzerTury;
    public Button przyciskZapisz;
    public Button przyciskWczytaj;
    public Button przyciskUsun;
    public bool wczytano;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (saveManadzer == null)
        {
            saveManadzer = FindObjectOfType<SavingOpowiesc>();
        }
        if (manadzerTury == null)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        else
        {
            if (wczytano == false)
            {
                if (manadzerTury.opowiesc == true)
                {
                    // Set before binding so this block runs only once; adding the same listener
                    // again would make one click call Save, Load or delete several times.
                    wczytano = true;
                    saveManadzer.zapisz = przyciskZapisz;
                    saveManadzer.wczytaj = przyciskWczytaj;
                    saveManadzer.usun = przyciskUsun;
                    saveManadzer.zapisz.onClick.AddListener(saveManadzer.Save);
                    saveManadzer.wczytaj.onClick.AddListener(saveManadzer.Load);
                    saveManadzer.usun.onClick.AddListener(saveManadzer.delete);
                }
            }
        }
    }
}
