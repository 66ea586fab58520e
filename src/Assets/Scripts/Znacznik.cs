/*
 * Marks an army's movement destination. The marker is removed, and the army stopped and snapped,
 * when the army reaches target, touches the marker, or another script sets zniszczenie.
 */
using UnityEngine;

public class Znacznik : MonoBehaviour
{
    public MovementManager movMan;
    // Start is called before the first frame update
    void Start()
    {
        movMan = FindObjectOfType<MovementManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!movMan)
            movMan = FindObjectOfType<MovementManager>();
        // This tests exact position equality, so an army that stops short by any amount waits for
        // the trigger or zniszczenie instead.
        if (movMan.aktualnaArmia.transform.position == movMan.target)
            movMan.zniszczenie = true;

        if (movMan.zniszczenie)
        {
            movMan.zniszczenie = false;
            movMan.aktualnaArmia.transform.position = new Vector3(movMan.aktualnaArmia.transform.position.x + 0.0001f, movMan.aktualnaArmia.transform.position.y, movMan.aktualnaArmia.transform.position.z) ;
            movMan.aktualnaArmia.isMoving = false;
            movMan.aktualnaArmia.snap = true;
            Destroy(gameObject);
        }
            
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Armia")
        {
            
            // Any Armia-tagged collider moves the currently selected army onto target, even if
            // another army touched the marker.
            movMan.aktualnaArmia.gameObject.transform.position = movMan.target;

            movMan.pozycjaCelu = gameObject.transform.position;
            movMan.zniszczenie = true;
            movMan.muzyka.zamknijMorde();
        }
    }
}
