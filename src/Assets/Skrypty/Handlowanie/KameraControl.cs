/*
 * Moves the map camera. Arrow or axis input pans it, and releasing the right mouse button starts a
 * glide towards the clicked world point. Outside battle, once the game has started, it clamps the
 * position to the rectangle between MovementManager's minPunkt and maxPunkt. It also registers
 * itself and its GameObject with MovementManager so other code can reach it.
 */
using UnityEngine;

public class KameraControl : MonoBehaviour
{
    public float speed;
    public MovementManager movMan;
    /// <summary>
    /// When true, panning, gliding and the bounds clamp are all skipped.
    /// </summary>
    public bool blokadaRuchu;
    public Rozpoczecie start;
    public Vector3 cel;
    /// <summary>
    /// True while a right-click glide towards cel is in progress.
    /// </summary>
    public bool namierzono;
    public Vector3 pozycjaWŚwiecie;
    /// <summary>
    /// When true, the camera may leave the map bounds.
    /// </summary>
    public bool free;
    public GameObject spodek;
    
    // Start is called before the first frame update
    void Start()
    {
        movMan.Kamera = gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (movMan.kameraKontroller == null)
        {
            movMan.kameraKontroller = gameObject.GetComponent<KameraControl>();
        }
        // Ends the glide once obliczanieOdleglosci puts the camera within 1 unit of cel, so it
        // does not keep stepping onto an already reached point.
        if (movMan.manadzerTury.obliczanieOdleglosci(gameObject.transform.position,cel)<1f)
        {
            namierzono = false;
        }
        if (blokadaRuchu == false)
        {
            if (namierzono == true)
            {
                // The step is speed / 10 world units per frame and is not scaled by deltaTime; for
                // example, speed 5 moves 0.5 units each frame.
                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, cel, speed / 10f);
            }
            if (Input.GetAxisRaw("Horizontal") != 0 && movMan.interfejsOn == false)
            {
                // Pans by speed * deltaTime * axis. For example, speed 10, deltaTime 0.02 and axis
                // 1 move the camera 0.2 units. Manual panning cancels any glide.
                gameObject.transform.position = new Vector3
                    (gameObject.transform.position.x + (speed * Time.deltaTime * Input.GetAxisRaw("Horizontal"))
                    , gameObject.transform.position.y, gameObject.transform.position.z);
                namierzono = false;
            }
            
            if (Input.GetAxisRaw("Vertical") != 0 && movMan.interfejsOn == false)
            {
                gameObject.transform.position = new Vector3
                    (gameObject.transform.position.x
                    , gameObject.transform.position.y + (speed * Time.deltaTime * Input.GetAxisRaw("Vertical")), gameObject.transform.position.z);
                namierzono = false;
            }
            
            if (Input.GetKeyUp(KeyCode.Mouse1) == true && movMan.interfejsOn == false)
            {
                // Screen point to world point uses the main camera, so this assumes this object
                // is, or matches, Camera.main.
                cel = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // z is forced to -10 so the glide keeps the camera at its usual depth instead of
                // moving towards the clicked point's z.
                cel = new Vector3(cel.x, cel.y, -10);
                namierzono = true;
            }
            
        }
        // Logs whenever the camera has moved in front of z = -10.
        if (gameObject.transform.position.z > -10f)
        {
            Debug.Log("Spaaaaaadam");
        }
        // The clamp works per axis against the marker objects' positions and only applies outside
        // battle (walka false), after start.wystartowano is set.
        if (free == false && movMan.manadzerTury.walka == false)
        {
            if (gameObject.transform.position.x > movMan.maxPunkt.gameObject.transform.position.x && blokadaRuchu == false && start.wystartowano == true)
            {
                gameObject.transform.position = new Vector3(movMan.maxPunkt.gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
            }
            if (gameObject.transform.position.y > movMan.maxPunkt.gameObject.transform.position.y && blokadaRuchu == false && start.wystartowano == true)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, movMan.maxPunkt.gameObject.transform.position.y, gameObject.transform.position.z);
            }
            if (gameObject.transform.position.x < movMan.minPunkt.gameObject.transform.position.x && blokadaRuchu == false && start.wystartowano == true)
            {
                gameObject.transform.position = new Vector3(movMan.minPunkt.gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
            }
            if (gameObject.transform.position.y < movMan.minPunkt.gameObject.transform.position.y && blokadaRuchu == false && start.wystartowano == true)
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, movMan.minPunkt.gameObject.transform.position.y, gameObject.transform.position.z);
            }
        }
    }
}
