/*
 * A trigger zone that starts a battle against its linked neutral army when an object tagged Armia
 * enters. The battle starts at once, or, with poDialogu set, only after the linked dialog object
 * is gone. After a battle started this way ends, the goal counter goes up once. The zone can also
 * overwrite the neutral army's units once with the values given in its arrays.
 */
using UnityEngine;

public class StrefaZagrożenia : MonoBehaviour
{
    //juz jest używane do wlaczenia walki
    //po dialogu wlacza walke po zamknieciu dialogu
    public bool juz;
    

    public NeutralArmii armia;

    public LicznikDlaCelów licnzik;

    public TurnAndGame turnManadzer;

    public bool poDialogu;
    public Dialog moment;
    /// <summary>
    /// Marks that the battle after the dialog has started, so it starts only once.
    /// </summary>
    bool tylkoraz;

    public bool konkretniPrzeciwnicy;
    public int[] poziom;
    public int[] liczebnosc;
    public int[] frakcja;
    public bool przestan;
    public bool zPrzejsciem;

    public bool cel;

    bool tick;

    public bool tutaj;
    // Start is called before the first frame update
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!licnzik)
        {
            licnzik = FindObjectOfType<LicznikDlaCelów>();
        }
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
        }

        
            
        // The !moment test becomes true once the dialog object is destroyed.
        if(juz && !poDialogu) 
        {
            zacznij();
        }else if (poDialogu && !tylkoraz && !moment)
        {
            zacznij();
            
                tylkoraz = true;
            
        }

        // Only the battle started after a dialog counts. tick stops the counter from going up
        // again on later frames.
        if(tylkoraz && !turnManadzer.walka && !tick)
        {
            tick = true;
            licnzik.licznik++;
        }
            
        // Runs once. poziom, liczebnosc and frakcja need at least as many entries as the army has
        // units.
        if(konkretniPrzeciwnicy && !przestan)
        {
            przestan = true;
            for(int i = 0; i < armia.jednostkiNeutralne.Length; i ++)
            {
                armia.jednostkiNeutralne[i].poziomJednostki = poziom[i];
                armia.jednostkiNeutralne[i].liczebność = liczebnosc[i];
                armia.jednostkiNeutralne[i].frakcja = frakcja[i];
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Armia")
        {
            juz = true;
            
            
        }
    }

    public void zacznij()
    {
        turnManadzer.movMan.Kamera.gameObject.transform.position = new Vector3(armia.transform.position.x, armia.transform.position.y, -10);
        turnManadzer.movMan.aktualnaArmia.isMoving = false;
        armia.walki.ładowanie.gameObject.SetActive(true);
        // Attackers take numbers 0 to n-1 and defenders take i+5, so the two sides do not share
        // numbers. Defenders are taken at the same index, so the neutral army needs as many units
        // as the attacking army.
        if (turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaJest)
        {
            for (int i = 0; i < turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.jednostki.Length; i++)
            {
                armia.walki.armiaAtakujaca[i] = turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.jednostki[i];
                armia.walki.armiaAtakujaca[i].numerWWalce = i;
                armia.walki.armiaBroniaca[i] = armia.jednostkiNeutralne[i];
                armia.walki.armiaBroniaca[i].numerWWalce = i + 5;
                armia.manadzerTury.walka = true;


            }
        }
        armia.walki.atakuje = turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.gameObject;
        armia.walki.bruni = armia.gameObject;
        armia.walki.innyCel = zPrzejsciem;
        armia.muzyka.dzwiek(1);
        armia.walki.rozpoczecieWalki(armia.numerPola);
        // With tutaj set, the battle takes place at this zone instead of at the army.
        if (!tutaj)
        {
            armia.walki.miejsceWalki = armia.gameObject.transform;
        }else
        {
            armia.walki.miejsceWalki = this.gameObject.transform;
        }
        armia.panelSpotkania.SetActive(false);
        // Cleared so that Update does not start the battle again on the next frame.
        juz = false;
    }
}
