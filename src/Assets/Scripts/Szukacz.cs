/*
 * A battle marker that stops ManadzerWalki's current unit where it arrives. The unit is snapped
 * onto the marker, its attack range is shown and rescanned, and the turn ends.
 */
using UnityEngine;

public class Szukacz : MonoBehaviour
{
    public ManadzerWalki walka;
    // Start is called before the first frame update
    void Start()
    {
        walka = FindObjectOfType<ManadzerWalki>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Jednostka" && collision.GetComponent<OddziałJednostek>() == walka.obecnaJednostka)
        {
            walka.obecnaJednostka.gameObject.transform.position = this.gameObject.transform.position;
            walka.poruszanie = false;
            // The range object is activated first because skanowanieTerenu does nothing while its
            // object is inactive.
            walka.obecnaJednostka.zasieg.gameObject.SetActive(true);
            walka.obecnaJednostka.zasieg.skanowanieTerenu();
            walka.koniecTury();
        }
        else if(collision.GetComponent<OddziałJednostek>() == walka.obecnaJednostka && walka.cel.poziomJednostki == 0)
        {
            // When the current unit touches the marker without the Jednostka tag and the target's
            // poziomJednostki is 0, the marker steps one unit left for numerWWalce below 5 and one
            // unit right otherwise.
            if (walka.obecnaJednostka.numerWWalce < 5)
            {
                this.transform.position = new Vector3(this.transform.position.x -1, this.transform.position.y, 0);
            }
            else
            {
                this.transform.position = new Vector3(this.transform.position.x + 1, this.transform.position.y, 0);
            }
        }
    }
}
