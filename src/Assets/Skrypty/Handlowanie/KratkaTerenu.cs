/*
 * One clickable map tile. Every seventh frame it colours itself by whether the current army can
 * reach it with its remaining movement points. Clicking it, when allowed, sets the tile as
 * MovementManager's target, records the start position, spawns a marker and deducts the travel
 * cost. KolizjaArmii later uses that recorded start and cost to undo a blocked move.
 */
using UnityEngine;

public class KratkaTerenu : MonoBehaviour
{
    public MovementManager movMan;
    public GameObject Znacznik;
    /// <summary>
    /// Absolute per-axis difference used by klikniecie. dystans plays the same role for the
    /// periodic recolouring.
    /// </summary>
    Vector3 wektorRoznicy;
    float odleglosc;
    Vector3 dystans;
    public Color kolorek;
    public Color kolerekDwa;
    public SpriteRenderer zmiana;
    // Start is called before the first frame update
    
    void Start()
    {
        if (movMan == null)
        {
            movMan = FindObjectOfType<MovementManager>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        // Recolouring runs only on frames divisible by 7, which spreads the work across frames at
        // the cost of up to six frames of lag.
        if (Time.frameCount%7==0)
        {
            if (movMan.aktualnaArmia != null)
            {
                // Absolute x and y differences, then the magnitude: army at (3,1) and tile at
                // (0,5) give dystans (3,4) and odleglosc 5.
                if (movMan.aktualnaArmia.gameObject.transform.position.x >= transform.position.x)
                {
                    dystans.x = movMan.aktualnaArmia.gameObject.transform.position.x - transform.position.x;
                }
                else
                {
                    dystans.x = transform.position.x - movMan.aktualnaArmia.gameObject.transform.position.x;
                }
                if (movMan.aktualnaArmia.gameObject.transform.position.y >= transform.position.y)
                {
                    dystans.y = movMan.aktualnaArmia.gameObject.transform.position.y - transform.position.y;
                }
                else
                {
                    dystans.y = transform.position.y - movMan.aktualnaArmia.gameObject.transform.position.y;
                }
                dystans.z = 0;
                odleglosc = dystans.magnitude;
                if (zmiana == null)
                {
                    zmiana = gameObject.GetComponent<SpriteRenderer>();
                }
                // In reach means the distance is at most the remaining movementPoints and the army
                // is active. For example, 5 is within 6 points, so the tile gets kolorek. Any
                // other tile gets kolerekDwa.
                if (odleglosc <= movMan.aktualnaArmia.movementPoints && movMan.aktualnaArmia.aktywnosc == true)
                {
                    zmiana.color = kolorek;
                }
                else
                {
                    zmiana.color = kolerekDwa;
                }
            }
        }
        
    }
    private void OnMouseDown()
    {
        klikniecie();
    }
    /// <summary>
    /// The tile removes itself when a collider tagged "Znajdzka" enters its trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Znajdzka")
        {
            Destroy(gameObject);
        }
    }
    public void klikniecie()
    {
        // Clicks are ignored while an interface is open, while the army is already moving, or when
        // it is inactive.
        if (movMan.interfejsOn == false && movMan.aktualnaArmia.isMoving == false && movMan.aktualnaArmia.aktywnosc == true)
        {
            movMan.muzyka.dzwiek(7);
            if (movMan.aktualnaArmia.gameObject.transform.position.x >= transform.position.x)
            {
                wektorRoznicy.x = movMan.aktualnaArmia.gameObject.transform.position.x - transform.position.x;
            }
            else
            {
                wektorRoznicy.x = transform.position.x - movMan.aktualnaArmia.gameObject.transform.position.x;
            }
            if (movMan.aktualnaArmia.gameObject.transform.position.y >= transform.position.y)
            {
                wektorRoznicy.y = movMan.aktualnaArmia.gameObject.transform.position.y - transform.position.y;
            }
            else
            {
                wektorRoznicy.y = transform.position.y - movMan.aktualnaArmia.gameObject.transform.position.y;
            }
            wektorRoznicy.z = 0;
            odleglosc = wektorRoznicy.magnitude;
            // The cost is stored even when the tile is out of reach; KolizjaArmii refunds this
            // value if a move is cancelled.
            movMan.punktyNaPodroz = odleglosc;
            // The move is accepted only within range. For example, with 6 points and a distance of
            // 5, the army moves and is left with 1 point.
            if (odleglosc <= movMan.aktualnaArmia.movementPoints)
            {
                movMan.target = transform.position;
                movMan.aktualnaArmia.isMoving = true;
                // The target's z is zeroed so the army stays on the map plane.
                movMan.target.z = 0;
                movMan.aktualnaArmia.pozycjaPoczatkowa = movMan.aktualnaArmia.transform.position;
                Instantiate(Znacznik, transform.position, Quaternion.Euler(Vector3.zero));
                movMan.aktualnaArmia.movementPoints -= odleglosc;
                // MovementManager keeps its own copy of the start position, which KolizjaArmii
                // restores the army to on collision.
                movMan.pozycjaPoczatkowa = movMan.aktualnaArmia.gameObject.transform.position; ;

            }
        }
    }
}
