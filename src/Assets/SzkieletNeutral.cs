using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references for the neutral encounter panel and runs no logic.
/// </summary>
public class SzkieletNeutral : MonoBehaviour
{
    public GameObject panelSpotkania;

    public Image[] jednostkaAtakujacy, jednostkaBroniacy;

    public Typy global;

    public Button walka, anulujWalki;

    public ManadzerWalki walki;
    public MusicManadzer muzyka;
    public TurnAndGame manadzerTury;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
