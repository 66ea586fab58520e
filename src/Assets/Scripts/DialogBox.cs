/*
 * A trigger zone that opens its Dialog when an army enters it, or during battle when a
 * player-controlled unit enters. It can also move the camera, advance an objective counter and
 * award experience, and wysadz releases the dialog lock and removes the zone.
 */
using UnityEngine;

public class DialogBox : MonoBehaviour
{
    public Dialog dialog;
    public GameObject punktNaKamere;
    public MovementManager movMan;

    public bool cel;
    public LicznikDlaCelów obj;
    public int ustawNa;

    public bool kameraPan;

    public bool xp;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!movMan)
            movMan = FindObjectOfType<MovementManager>();
        if (cel && !obj)
            obj = FindObjectOfType<LicznikDlaCelów>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        bool walkaHitbox = false;

        // During battle a unit only counts if it is not AI-controlled, and a Jednostka-tagged
        // object must carry OddziałJednostek here.
        if(movMan.manadzerTury.walka == true && collision.gameObject.tag == "Jednostka" && collision.gameObject.GetComponent<OddziałJednostek>().AIkontrolled == false)
        {
            walkaHitbox = true;
        }

        if (collision.gameObject.tag == "Armia" || walkaHitbox == true)
        {
            dialog.uruchomDialog();
            eksp();
            dialog.pan = kameraPan;
            if(!kameraPan)
            {
                // Only x and y follow the camera point; depth stays at -10.
                movMan.Kamera.gameObject.transform.position = new Vector3(punktNaKamere.gameObject.transform.position.x, punktNaKamere.gameObject.transform.position.y, -10 );
            }

            if(cel)
            {
                // An ustawNa of 0 steps the counter by one, and any other value sets it outright,
                // so ustawNa 3 makes licznik 3.
                if(ustawNa == 0)
                {
                    obj.licznik++;
                }
                else
                {
                    obj.licznik = ustawNa; 
                }
                
            }

            if(xp)
            {
                movMan.manadzerTury.gracze[0].mojBohater.xpGain(50);
            }
        }
    }

    /// <summary>
    /// Only zones marked as objectives add 20 experience, and they add it to the current player's
    /// hero, while xp gives 50 to player 0.
    /// </summary>
    public void eksp()
    {
        if(cel)
        {
            dialog.manadzer.movman.manadzerTury.gracze[movMan.manadzerTury.aktualnyGracz].mojBohater.doswiadczenie += 20;
        }
    }

    public void wysadz()
    {
        dialog.wylaczBlokade();
        Destroy(gameObject);
    }
}
