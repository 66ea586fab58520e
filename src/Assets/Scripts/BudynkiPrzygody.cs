/*
 * Lets the current player build this map building while in range. A button appears when an
 * "Interakcja" or "Kamera" trigger, or the mouse, reaches the object. zbuduj checks and pays five
 * resource costs, then activates coto. Update finds the TurnAndGame manager once, gives its camera
 * to the canvas, and while in range keeps the button on the manager's lewyDolny anchor. A "Teren"
 * object touching the building is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BudynkiPrzygody : MonoBehaviour
{
    /// <summary>
    /// Only zbuduj sets this; after that Update hides the button every frame and the enter hooks no
    /// longer show it.
    /// </summary>
    public bool zbudowane;
    public bool wZasiegu;
    public GameObject coto;
    public Button przycisk;
    public Canvas płótno;
    public int kosztZłoto;
    public int kosztDrewno;
    public int kosztZelazo;
    public int kosztKrysztaly;
    public int kosztStal;
    public TurnAndGame manadzerTury;
    private Vector3 cel;
    // Start is called before the first frame update
    void Start()
    {
        przycisk.onClick.AddListener(zbuduj);
    }

    // Update is called once per frame
    void Update()
    {
        if (zbudowane)
        {
            przycisk.gameObject.SetActive(false);
        }
        // This runs only while the reference is null, so the canvas camera is assigned once; a
        // TurnAndGame must exist in the scene or the next line has nothing to read.
        if(manadzerTury == null)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
            płótno.worldCamera = manadzerTury.movMan.faktycznaKamera;
        }
        if(wZasiegu)
        {
            if (!zbudowane)
            {
                przycisk.gameObject.transform.position = manadzerTury.lewyDolny.transform.position;
            }
            
        }
    }
    public void zbuduj()
    {
        // All five costs are checked against the current player's stock before anything is
        // subtracted, so a purchase is all-or-nothing. For example, costs of 100 gold and 5 wood
        // with 100 gold and 4 wood in stock do nothing.
        if(wZasiegu && !zbudowane && kosztZłoto <= manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto && kosztDrewno <= manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno && kosztZelazo <= manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo && kosztKrysztaly <= manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly && kosztStal <= manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal)
        {
            zbudowane = true;
            coto.gameObject.SetActive(true);
            manadzerTury.gracze[manadzerTury.aktualnyGracz].złoto -= kosztZłoto;
            manadzerTury.gracze[manadzerTury.aktualnyGracz].drewno -= kosztDrewno;
            manadzerTury.gracze[manadzerTury.aktualnyGracz].zelazo -= kosztZelazo;
            manadzerTury.gracze[manadzerTury.aktualnyGracz].krysztaly -= kosztKrysztaly;
            manadzerTury.gracze[manadzerTury.aktualnyGracz].jasnostal -= kosztStal;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = true;
            if (!zbudowane)
            {
                przycisk.gameObject.SetActive(true);
            }
        }
        // Terrain overlapping the building is removed so the building's spot stays clear.
        if(collision.tag == "Teren")
        {
            Destroy(collision.gameObject);
        }
        if (collision.tag == "Kamera")
        {
            if (!zbudowane)
            {
                przycisk.gameObject.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
            // Leaving range hides the button whether or not the building is built.
            przycisk.gameObject.SetActive(false);
        }
        if (collision.tag == "Kamera")
        {
            przycisk.gameObject.SetActive(false);
        }
    }

    private void OnMouseEnter()
    {
        if (!zbudowane)
        {
            przycisk.gameObject.SetActive(true);
        }
    }
    private void OnMouseExit()
    {
        // The mouse leaving hides the button even while still in range; only a later enter event
        // shows it again.
        przycisk.gameObject.SetActive(false);
    }
}
