/*
 * Wandering AI that moves its target one step per turn. On the first frame divisible by 7 after a
 * new turn begins, it picks one of four directions at random and shifts the target by predkosc, as
 * long as this object stays within the map's min and max points. Entering a city zone after turn
 * two outside battle either loses the game, if the current player's capital has no army, or
 * centres the camera and starts a countdown.
 */
using UnityEngine;

public class PoruszająceAI : MonoBehaviour
{
    public int predkosc;
    public TargetNeutral target;
    public TurnAndGame manadzerTury;
    public int turaOstatniegoRuchu;

    private int losowanie;
    public bool targetZDala;
    private bool odliczanie;
    private float licznik;
    void Start()
    {
        
    }

    void Update()
    {
        
        if (Time.frameCount % 7 == 0 && turaOstatniegoRuchu < manadzerTury.aktualnaTura)
        {
            // 0 moves up, 1 right, 2 down and 3 left.
            losowanie = Random.Range(0, 4);
            if (losowanie == 0 && this.gameObject.transform.position.y + predkosc < manadzerTury.movMan.maxPunkt.transform.position.y)
            {
                target.gameObject.transform.position = new Vector3(target.gameObject.transform.position.x, target.gameObject.transform.position.y + predkosc, target.gameObject.transform.position.z);
            }
            else if (losowanie == 0)
            {
                // When the chosen step would leave the bounds, losowanie is only changed, and the
                // target does not move this turn.
                losowanie = losowanie + 1;
            }
            else if (losowanie == 1 && this.gameObject.transform.position.x + predkosc < manadzerTury.movMan.maxPunkt.transform.position.x)
            {
                target.gameObject.transform.position = new Vector3(target.gameObject.transform.position.x + predkosc, target.gameObject.transform.position.y, target.gameObject.transform.position.z);

            }
            else if (losowanie == 1)
            {
                losowanie = losowanie + 1;
            }
            else if (losowanie == 2 && this.gameObject.transform.position.y - predkosc > manadzerTury.movMan.minPunkt.transform.position.y)
            {
                target.gameObject.transform.position = new Vector3(target.gameObject.transform.position.x, target.gameObject.transform.position.y - predkosc, target.gameObject.transform.position.z);
            }
            else if (losowanie == 2)
            {
                losowanie = losowanie + 1;
            }
            else if (losowanie == 3 && this.gameObject.transform.position.x - predkosc > manadzerTury.movMan.minPunkt.transform.position.x)
            {
                target.gameObject.transform.position = new Vector3(target.gameObject.transform.position.x - predkosc, target.gameObject.transform.position.y, target.gameObject.transform.position.z);
            }
            else if (losowanie == 3)
            {
                losowanie = 0;
            }
            

            // Recording the turn limits movement to once per turn; the target gets 0.25 s on its
            // licznik.
            turaOstatniegoRuchu = manadzerTury.aktualnaTura;
            targetZDala = true;
            target.licznik = 0.25f;
        }

        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }

        if (odliczanie) {
            licznik -= Time.deltaTime;
        }

    }

    void OnTriggerEnter2D(Collider2D collision)
    {

            // The loss check looks at the current player's capital zone, whichever city zone was
            // entered.
            if (collision.gameObject.tag == "StrefaMiasta" && manadzerTury.aktualnaTura > 2 && !manadzerTury.walka) {
            if (!manadzerTury.gracze[manadzerTury.aktualnyGracz].stolicaGracza.strefa.armiaJest) {
                manadzerTury.przegrales();
            }
            else
            {
                // The camera is centred on this object at z -10, and a 0.75 s countdown starts.
                manadzerTury.movMan.Kamera.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, -10);

                odliczanie = true;
                licznik = 0.75f;
                manadzerTury.movMan.interfejsOn = true;
            }
        }
    }
}
