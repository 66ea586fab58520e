/*
 * Cancels the current army's move when it runs into an obstacle. The trigger acts on
 * MovementManager's aktualnaArmia rather than mojaArmia, restoring the state
 * KratkaTerenu.klikniecie recorded before the move.
 */
using UnityEngine;

public class KolizjaArmii : MonoBehaviour
{
    public Armia mojaArmia;
    public MovementManager movman;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (movman == null)
        {
            movman = FindObjectOfType<MovementManager>();
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Rollback: the army goes back to the start position, the move target is reset, the
        // deducted punktyNaPodroz are refunded, movement stops and zniszczenie is flagged.
        if (collision.gameObject.tag == "Kolizja"&&movman.aktualnaArmia.isMoving == true)
        {
            movman.aktualnaArmia.transform.position = movman.pozycjaPoczatkowa;
            movman.pozycjaCelu = movman.pozycjaPoczatkowa;
            movman.aktualnaArmia.movementPoints += movman.punktyNaPodroz;
            movman.aktualnaArmia.isMoving = false;
            movman.zniszczenie = true;
        }
    }
}
