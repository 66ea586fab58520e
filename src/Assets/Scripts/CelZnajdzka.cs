/*
 * Makes a clickable map pickup. A click counts only while an object tagged Interakcja is inside
 * its trigger and the pickup has no guard or its guard army is dead. It then bumps a shared
 * objective counter, gives the first player's hero 50 experience, spawns kratka at its spot and
 * destroys itself.
 */
using UnityEngine;

public class CelZnajdzka : MonoBehaviour
{
    public TurnAndGame doGracza;
    public GameObject kratka;
    public bool wZasiegu;
    public NeutralArmii mojStraznik;
    public bool brakStrażnika;
    public LicznikDlaCelów obj;
    public bool nieAktywny;
    public bool snap;
    public int limit;
    Collider2D kolider;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Update looks up these references by type, so a click before they are found cannot reach
        // podniesienie's counter or hero.
        if (!kolider)
            kolider = gameObject.GetComponent<Collider2D>();
        if (!obj)
            obj = FindObjectOfType<LicznikDlaCelów>();
        if (!doGracza)
            doGracza = FindObjectOfType<TurnAndGame>();
    }
    
    private void OnMouseDown() 
    {
        if (wZasiegu)
        {
            // When brakStrażnika is set, the method returns before mojStraznik is read, so that
            // field may stay empty.
            if (brakStrażnika)
            {
                podniesienie();
                return;
            }
            if (!mojStraznik.zyje)
            {
                podniesienie();
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collision) 
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = true;
        }    
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Interakcja")
        {
            wZasiegu = false;
        } 
    }
    public void podniesienie()
    {
        // When nieAktywny is set, the counter is skipped but experience and the replacement still
        // happen. The counter stops at limit: with limit 3 and licznik 3 it stays 3.
        if (!nieAktywny)
        {if (obj.licznik < limit)
        obj.licznik++;}
        doGracza.gracze[0].mojBohater.xpGain(50);
        Instantiate(kratka, transform.position, Quaternion.Euler(Vector3.zero));
        Destroy(gameObject);   
    }
}
