/*
 * Keeps a scrolling battle log in a fixed set of UI text lines and lets a button show or hide its
 * panel. Until it has a battle manager it looks one up and registers itself as that manager's log.
 * Entries pushed through przesun show newest first, and Update blanks every line not yet marked as
 * filled.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// To jest panel zapiskowy walki
/// </summary>
public class BattleLog : MonoBehaviour
{
    public Text[] teksty;
    public bool[] czyJest;

    public Button zamknijSie;
    public GameObject panel;

    public ManadzerWalki walka;
    // Start is called before the first frame update
    void Start()
    {
        zamknijSie.onClick.AddListener(zamkniecie);
    }

    // Update is called once per frame
    void Update()
    {
        if (!walka)
        {
            walka = FindObjectOfType<ManadzerWalki>();
            walka.zapiski = this.gameObject.GetComponent<BattleLog>();
        }

        for (int i = 0; i < teksty.Length; i++)
        {
            if (!czyJest[i])
            {
                teksty[i].text = "";
            }
        }
    }

    public void przesun(string dodaje)
    {
        string przekaz = dodaje;
        for (int i = 0; i < teksty.Length; i++)
        {
            if (przekaz != "")
            {
                czyJest[i] = true;
            }

            string zapiszTo = teksty[i].text;
            teksty[i].text = przekaz;
            przekaz = zapiszTo;
        }
    }

    public void zamkniecie()
    {
        if (panel.activeSelf)
        {
            panel.gameObject.SetActive(false);
        }else
        {
            panel.gameObject.SetActive(true);
        }
    }
}
