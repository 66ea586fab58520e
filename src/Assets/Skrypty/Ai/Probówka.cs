/*
 * Moves a probe object ahead of the AI's current army and turns its path into tile clicks. During
 * the AI player's turn, Update moves it toward obecnyCel, or back toward the army when the tile it
 * touches lies beyond the army's movement points, and clicks that tile once it is close enough to
 * the waypoint. Trigger hits record the tile underneath, stop at pickups or the main army, and
 * start a two-stage detour via the corners of an obstacle's box. MovUnit sets cel, poczatek,
 * poruszanie and dolacz and reads kratka and the movement flags back.
 */
using UnityEngine;

public class Probówka : MonoBehaviour
{
    public MovUnit mov;
    public float przebytaOdleglosc;
    public float speed;
    public Vector3 cel;
    /// <summary>
    /// Forward motion toward obecnyCel; ignored while reverseMovement is set.
    /// </summary>
    public bool poruszanie;
    /// <summary>
    /// Moves the probe back toward the army until its tile is within reach.
    /// </summary>
    public bool reverseMovement;
    /// <summary>
    /// Tile last entered by the trigger; clicking it is how the probe acts on the board.
    /// </summary>
    public KratkaTerenu kratka;
    /// <summary>
    /// Start point set by MovUnit; the obstacle corner nearest to it is taken first.
    /// </summary>
    public Vector3 poczatek;
    /// <summary>
    /// Current waypoint, either cel or an obstacle corner.
    /// </summary>
    public Vector3 obecnyCel;
    public GameObject coTO;
    Kolizja złap;
    BoxCollider2D kolizja;
    /// <summary>
    /// Detour stage: 0 none, 1 heading to the first corner, 2 heading to the adjacent corner.
    /// </summary>
    int omijanie;
    Vector3[] rogiKolizji;
    float[] odleglosci;
    int[] numerki;
    /// <summary>
    /// Index of the corner chosen on entering an obstacle.
    /// </summary>
    int ktoredy;
    float min;
    public MovementManager movman;
    public bool dolacz;
    Vector3 obokArmii;
    /// <summary>
    /// Makes the drop of kratka in the low-movement step happen only once.
    /// </summary>
    bool pomoc;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!movman)
        {
            movman = FindObjectOfType<MovementManager>();
        }
        if (movman.manadzerTury.aktualnyGracz != mov.main.numerGracza) return; // only in her turn
        // Under one movement point the probe halts in both directions.
        if (movman.aktualnaArmia.movementPoints < 1)
        {
            poruszanie = false;
            reverseMovement = false;
        }
        if (poruszanie && reverseMovement == false)
        {
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, obecnyCel, Time.deltaTime * speed*movman.mnoznikSpeedu);
        }
        else if (reverseMovement)
        {
            gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, movman.aktualnaArmia.transform.position, Time.deltaTime * speed * movman.mnoznikSpeedu);
            // Example: with 3 movement points and the tile 2.8 units from the army, the reverse
            // ends and forward motion resumes.
            if (kratka && obliczanieOdleglosci(kratka.transform.position, movman.aktualnaArmia.transform.position) <= movman.aktualnaArmia.movementPoints)
            {
                reverseMovement = false;
                poruszanie = true;
            }
        }
        if (omijanie > 0)
        {
            // Stage 1 reached: click the tile, then pick whichever neighbouring corner, ktoredy ±
            // 1 wrapped over 0..3, lies closer to cel. Example: ktoredy 0 compares corners 3 and
            // 1.
            if (omijanie == 1 && obliczanieOdleglosci(gameObject.transform.position, obecnyCel) < .5f)
            {
                kratka.klikniecie();
                odleglosci = new float[2];
                numerki = new int[2];
                numerki[0] = ktoredy - 1;
                if (numerki[0] < 0)
                {
                    numerki[0] = 3;
                }
                numerki[1] = ktoredy + 1;
                if (numerki[1] > 3)
                {
                    numerki[1] = 0;
                }
                odleglosci[0] = obliczanieOdleglosci(cel, rogiKolizji[numerki[0]]);
                odleglosci[1] = obliczanieOdleglosci(cel, rogiKolizji[numerki[1]]);
                if (odleglosci[0] < odleglosci[1])
                {
                    obecnyCel = rogiKolizji[numerki[0]];
                }
                else
                {
                    obecnyCel = rogiKolizji[numerki[1]];
                }
                poruszanie = true;
                omijanie++;
            }
            // Stage 2 reached: click the tile and resume toward the real target.
            if (omijanie == 2 && obliczanieOdleglosci(gameObject.transform.position, obecnyCel) < 0.5f && obliczanieOdleglosci(gameObject.transform.position, obecnyCel) < .5f)
            {
                kratka.klikniecie();
                obecnyCel = cel;
                poruszanie = true;
                omijanie = 0;
            }
        }
        // While MovUnit runs, a tile within the army's movement points is clicked once the
        // waypoint is within 1.5 of it; a tile out of reach starts the reverse.
        if (mov.goOn && kratka)
        {
            przebytaOdleglosc = obliczanieOdleglosci(movman.aktualnaArmia.transform.position, transform.position);
            if (obliczanieOdleglosci(kratka.transform.position, movman.aktualnaArmia.transform.position) <= movman.aktualnaArmia.movementPoints)
            {
                if (obliczanieOdleglosci(obecnyCel, kratka.transform.position) < 1.5f) {
                    kratka.klikniecie();
                    poruszanie = false;
                }
            }
            else
            {
                reverseMovement = true;
            }
            // With between 0.9 and 1.45 movement points left, the probe is placed 1.1 off the army
            // on y, upward when cel lies below the army and downward otherwise, so a neighbouring
            // tile can be caught; it is clicked if more than 0.75 from the army.
            if (movman.aktualnaArmia.movementPoints < 1.45f && movman.aktualnaArmia.movementPoints > 0.9f)
            {
                if (pomoc == false)
                {
                    kratka = null;
                    pomoc = true;
                }
                obokArmii = movman.aktualnaArmia.transform.position;
                if (cel.y < movman.aktualnaArmia.transform.position.y)
                {
                    obokArmii.y += 1.1f;
                }
                else
                {
                    obokArmii.y -= 1.1f;
                }
                gameObject.transform.position = obokArmii;
                if (kratka && obliczanieOdleglosci(kratka.transform.position, movman.aktualnaArmia.transform.position) > 0.75f)
                {
                    kratka.klikniecie();
                }
            }
        }
        if (dolacz)
        {
            // Joining is done by clicking the main army once the current, different army is within
            // 1.5 of it; this also clears main.posilki.
            if (movman.aktualnaArmia.numerArmii != mov.main.manadzerTury.gracze[mov.main.numerGracza].armieGracza[mov.main.gluwna].numerArmii && obliczanieOdleglosci(movman.aktualnaArmia.transform.position, mov.main.manadzerTury.gracze[mov.main.numerGracza].armieGracza[mov.main.gluwna].transform.position) < 1.5f)
            {
                mov.main.manadzerTury.gracze[mov.main.numerGracza].armieGracza[mov.main.gluwna].klikniecie();
                dolacz = false;
                mov.main.posilki = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Unity's Vector3 == compares with a small tolerance, so the pickup must sit at cel
        // itself.
        if (collision.tag == "Znajdzka" && collision.gameObject.transform.position == cel)
        {
            kratka.klikniecie();
            poruszanie = false;
        }
        if (collision.tag == "Teren")
        {
            kratka = collision.GetComponent<KratkaTerenu>();
        }
        // Obstacles within 0.5 of the army or of the target are ignored.
        if (collision.tag == "Kolizja" && obliczanieOdleglosci(collision.gameObject.transform.position, movman.aktualnaArmia.gameObject.transform.position) > 0.5f && obliczanieOdleglosci(collision.gameObject.transform.position, cel) > 0.5f)
        {
            coTO = collision.gameObject;
            if (kratka)
            {
                kratka.klikniecie();
            }
            złap = collision.gameObject.GetComponent<Kolizja>();
            kolizja = złap.pudełko;
            rogiKolizji = new Vector3[4];
            odleglosci = new float[4];
            // Corners run 0 top-left, 1 top-right, 2 bottom-right, 3 bottom-left, so index ± 1 is
            // always an adjacent corner. Each is moved by offset plus half the size, then by 0.5
            // minus the remainder modulo 0.5, then by another 0.5. Example: at x 2 with size 0.6
            // and no offset, corner 1 goes 2.3, about 2.5, then 3.0.
            rogiKolizji[0] = collision.gameObject.transform.position;
            rogiKolizji[0].x -= kolizja.offset.x + kolizja.size.x / 2;
            rogiKolizji[0].x -= (.5f - rogiKolizji[0].x % .5f);
            rogiKolizji[0].x -= .5f;
            rogiKolizji[0].y += kolizja.offset.y + kolizja.size.y / 2;
            rogiKolizji[0].y += (.5f - rogiKolizji[0].y % .5f);
            rogiKolizji[0].y += .5f;
            odleglosci[0] = obliczanieOdleglosci(poczatek, rogiKolizji[0]);
            rogiKolizji[1] = collision.gameObject.transform.position;
            rogiKolizji[1].x += kolizja.offset.x + kolizja.size.x / 2;
            rogiKolizji[1].x += (.5f - rogiKolizji[1].x % .5f);
            rogiKolizji[1].x += .5f;
            rogiKolizji[1].y += kolizja.offset.y + kolizja.size.y / 2;
            rogiKolizji[1].y += (.5f - rogiKolizji[1].y % .5f);
            rogiKolizji[1].y += .5f;
            odleglosci[1] = obliczanieOdleglosci(poczatek, rogiKolizji[1]);
            rogiKolizji[2] = collision.gameObject.transform.position;
            rogiKolizji[2].x += kolizja.offset.x + kolizja.size.x / 2;
            rogiKolizji[2].x += (.5f - rogiKolizji[2].x % .5f);
            rogiKolizji[2].x += .5f;
            rogiKolizji[2].y -= kolizja.offset.y + kolizja.size.y / 2;
            rogiKolizji[2].y -= (.5f - rogiKolizji[2].y % .5f);
            rogiKolizji[2].y -= .5f;
            odleglosci[2] = obliczanieOdleglosci(poczatek, rogiKolizji[2]);
            rogiKolizji[3] = collision.gameObject.transform.position;
            rogiKolizji[3].x -= kolizja.offset.x + kolizja.size.x / 2;
            rogiKolizji[3].x -= (.5f - rogiKolizji[3].x % .5f);
            rogiKolizji[3].x -= .5f;
            rogiKolizji[3].y -= kolizja.offset.y + kolizja.size.y / 2;
            rogiKolizji[3].y -= (.5f - rogiKolizji[3].y % .5f);
            rogiKolizji[3].y -= .5f;
            odleglosci[3] = obliczanieOdleglosci(poczatek, rogiKolizji[3]);
            // Takes the corner nearest poczatek, starting from a bound of 999.
            min = 999;
            for (int a = 0; a < rogiKolizji.Length; a++)
            {
                if (odleglosci[a] < min)
                {
                    min = odleglosci[a];
                    ktoredy = a;
                }
            }
            obecnyCel = rogiKolizji[ktoredy];
            omijanie = 1;
        }
        // Reaching the main army while joining clicks the current tile and stops.
        if(collision.tag == "Armia" && dolacz && collision.GetComponent<Armia>() == mov.main.manadzerTury.gracze[mov.main.numerGracza].armieGracza[mov.main.gluwna])
        {
            kratka.klikniecie();
            poruszanie = false;
        }
    }

    /// <summary>
    /// Distance in the x-y plane with z ignored. Example: (0,0,5) to (3,4,0) gives 5.
    /// </summary>
    public float obliczanieOdleglosci(Vector3 start, Vector3 meta)
    {
        Vector3 dystans;
        dystans.x = start.x - meta.x;
        dystans.y = start.y - meta.y;
        dystans.z = 0;
        return (dystans.magnitude);
    }
}
