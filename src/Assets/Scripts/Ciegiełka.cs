/*
 * Fog-of-war tile. Per player, it tracks whether the tile is seen now (widziMnie), whether it was
 * ever seen (widzialMnie), and the turn it was last seen, all indexed by player number. A Wizja
 * trigger from the current player makes the sprite transparent and moves it to layer 8. Every 12th
 * frame, Update fades sight older than two turns to 0.8 alpha and redraws the tile when the active
 * player changes. It also hides enemy armies on unseen tiles by moving them to z = -10.
 */
using UnityEngine;

public class Ciegiełka : MonoBehaviour
{
    public SpriteRenderer samaSiebie;

    public bool[] widziMnie;
    public bool[] widzialMnie;

    public int[] ostatnioWidziany;

    public TurnAndGame manadzerTury;

    public int tura;

    public int zapisanaTura;

    public Armia armiaNaKratce;

    public Collider2D kwadracik;

    void Start()
    {
        samaSiebie = gameObject.GetComponent<SpriteRenderer>();
        tura = 0;
        zapisanaTura = 0;
    }


    void Update()
    {
        // The work runs only on every 12th frame.
        if(Time.frameCount % 12 == 0)
        {
            if (!kwadracik)
            {
                kwadracik = gameObject.GetComponent<Collider2D>();
            }
            if (!samaSiebie)
            {
                samaSiebie = gameObject.GetComponent<SpriteRenderer>();
            }
            if (!manadzerTury)
            {
                manadzerTury = FindObjectOfType<TurnAndGame>();
            }
            // On a tile the current player sees, the army is put at z = 0. An enemy army on an
            // unseen tile goes to z = -10, and the current player's own army is left where it is.
            if (armiaNaKratce != null && armiaNaKratce.aktywnosc)
            {
                if (widziMnie[manadzerTury.aktualnyGracz])
                {
                    armiaNaKratce.transform.position = new Vector3(armiaNaKratce.transform.position.x, armiaNaKratce.transform.position.y, 0);
                }
                else if (armiaNaKratce.numerGracza != manadzerTury.aktualnyGracz)
                {
                    armiaNaKratce.transform.position = new Vector3(armiaNaKratce.transform.position.x, armiaNaKratce.transform.position.y, -10);
                }
            }
            // Sight expires after two turns. For example, a tile last seen on turn 3 is fogged to
            // 0.8 alpha on turn 5.
            for (int i = 0; i < ostatnioWidziany.Length; i++)
            {
                if (manadzerTury.aktualnaTura - ostatnioWidziany[i] >= 2 && widziMnie[i])
                {
                    samaSiebie.color = new Color(samaSiebie.color.r, samaSiebie.color.g, samaSiebie.color.b, 0.8f);
                    widziMnie[i] = false;
                    gameObject.layer = 0;

                }
            }

            // While the current player has already seen the tile this turn, its collider is off,
            // so neither Wizja entries nor army entries are registered until it is re-enabled.
            if (ostatnioWidziany[manadzerTury.aktualnyGracz] == manadzerTury.aktualnaTura)
            {
                kwadracik.enabled = false;
            }
            else
            {
                kwadracik.enabled = true;
            }

            if (zapisanaTura != manadzerTury.aktualnaTura)
            {
                zapisanaTura = manadzerTury.aktualnaTura;
            }
            // Seen tiles are clear (alpha 0, layer 8), once-seen tiles are dimmed (0.8), and
            // never-seen tiles are opaque (1).
            if (manadzerTury.gracze.Length > 1 && tura != manadzerTury.aktualnyGracz)
            {
                tura = manadzerTury.aktualnyGracz;
                if (widziMnie[tura])
                {
                    samaSiebie.color = new Color(samaSiebie.color.r, samaSiebie.color.g, samaSiebie.color.b, 0);
                    gameObject.layer = 8;
                }
                else if (widzialMnie[tura])
                {
                    samaSiebie.color = new Color(samaSiebie.color.r, samaSiebie.color.g, samaSiebie.color.b, 0.8f);
                    gameObject.layer = 0;

                }
                else
                {
                    samaSiebie.color = new Color(samaSiebie.color.r, samaSiebie.color.g, samaSiebie.color.b, 1);
                    gameObject.layer = 0;

                }
            }
        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Vision counts only when it belongs to the current player, and only after Update has
        // found the TurnAndGame.
        if (collision.gameObject.tag == "Wizja" && manadzerTury)        
        {
            if(collision.gameObject.GetComponent<Wizja>().numerGracza == manadzerTury.aktualnyGracz)
            {
                samaSiebie.color = new Color(samaSiebie.color.r, samaSiebie.color.g, samaSiebie.color.b, 0);
                ostatnioWidziany[collision.gameObject.GetComponent<Wizja>().numerGracza] = manadzerTury.aktualnaTura;
                gameObject.layer = 8;
                widziMnie[collision.gameObject.GetComponent<Wizja>().numerGracza] = true;
                widzialMnie[collision.gameObject.GetComponent<Wizja>().numerGracza] = true;
            }
        }
        if(collision.gameObject.tag == "Armia")
        {
            armiaNaKratce = collision.gameObject.GetComponent<Armia>();
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // The reference is cleared when any army leaves the tile, not just the recorded one.
        if(collision.gameObject.tag == "Armia")
        {
            armiaNaKratce = null;
        }
    }
}
