/*
 * Holds a unit's model, animator and state flags; Update sets alive to true every frame, and
 * atakTriggered raises atak and sets Licznik to 1.
 */
using UnityEngine;

public class ModelJednostki : MonoBehaviour
{
    public GameObject model;
    public int numer;
    public Animator animizacje;
    public bool alive;
    public bool atak;
    public float Xaxis;
    public bool moving;
    public OddziałJednostek ja;
    private float Licznik;
    public SpriteRenderer takToJa;
    void Start()
    {

    }

    void Update()
    {
        alive = true;

    }

    public void atakTriggered()
    {
        atak = true;
        Licznik = 1;
    }
}
