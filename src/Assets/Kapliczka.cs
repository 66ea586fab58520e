/*
 * A shrine that, when clicked while a unit is in range, shows its surrounding vision for the
 * current player for about one second and then hides it again. Colliders tagged Interakcja set the
 * range flag, and terrain objects overlapping the shrine are destroyed.
 */
using UnityEngine;

public class Kapliczka : MonoBehaviour
{
    public bool wZasiegu;
    public Wizja wizjaDookola;

    float licznik;
    bool wizjaWlaczona;

    public TurnAndGame manadzerTury;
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
        }

        if (licznik > 0)
        {
            licznik -= Time.deltaTime;
        }

        if(wizjaWlaczona && licznik <= 0)
        {
            wizjaWlaczona = false;
            wizjaDookola.gameObject.SetActive(false);
        }
    }

    private void OnMouseDown()
    {
        if(wZasiegu)
        {
            wizjaDookola.gameObject.SetActive(true);
            wizjaDookola.numerGracza = manadzerTury.aktualnyGracz;
            wizjaWlaczona = true;
            // One-second countdown; Update hides the vision only after it reaches zero.
            licznik = 1;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }

        if (collision.tag == "Teren")
        {
            Destroy(collision.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        }
    }
}
