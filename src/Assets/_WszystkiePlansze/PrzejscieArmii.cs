/*
 * Moves a neutral army one waypoint along punkty on each turn divisible by intervał. A kratka copy
 * is spawned at the spot it left 0.25 seconds later, and the wizja object is refreshed by
 * switching it off and on over two frames. After the last waypoint's kratka is placed, the
 * component disables itself.
 */
using UnityEngine;

public class PrzejscieArmii : MonoBehaviour
{
    public NeutralArmii Ja;
    public GameObject[] punkty;
    public int aktualny;
    public int zapisanaTura;
    public TurnAndGame manadzerTury;
    public int intervał;
    public GameObject kratka;
    Vector3 poprzedniaPozycja;
    float licznik;

    public GameObject wizja;
    public bool snap;
    bool jedna;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at 1 means turn 1 never triggers a step, even when intervał is 1.
        zapisanaTura = 1;
        if(wizja)
        {
            snap = true;
        }
        if(!Ja)
        {
            Ja = gameObject.GetComponent<NeutralArmii>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        if(snap)
        {
            if(wizja.gameObject.activeSelf == true)
            {
                wizja.gameObject.SetActive(false);
            }
            else
            {
                wizja.gameObject.SetActive(true);
                snap = false;
            }
        }

        if(licznik > 0)
        {
            licznik -= Time.deltaTime;
        }
        if(licznik < 0 && jedna == false)
        {
            // licznik starts at 0, so nothing spawns until a step has set it to 0.25; jedna limits
            // spawning to one copy per step.
            Instantiate(kratka, poprzedniaPozycja, Quaternion.Euler(Vector3.zero));
            jedna = true;
        }

        if(aktualny < punkty.Length)
        {
            // With intervał 3, steps happen on turns 3, 6 and 9; zapisanaTura keeps each turn to a
            // single step.
            if (manadzerTury.aktualnaTura % intervał == 0 && zapisanaTura != manadzerTury.aktualnaTura)
            {
                poprzedniaPozycja = gameObject.transform.position;
                gameObject.transform.position = punkty[aktualny].transform.position;
                aktualny++;
                zapisanaTura = manadzerTury.aktualnaTura;
                licznik = 0.25f;
                snap = wizja != null;
                jedna = false;
            }
        }
        else if (jedna) // the last step's cell left behind first
        {
            gameObject.GetComponent<PrzejscieArmii>().enabled = false;
        }
    }
}
