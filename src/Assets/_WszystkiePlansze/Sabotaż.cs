/*
 * Runs a sabotage level. Each frame it hides the intro and tree panels, keeps the objective text
 * set, and declares victory while the zbrojownia object is active. Four one-shot flags in jjuz
 * make each dialog play once: three when their event's opponent is dead and the battle summary is
 * closed, and the ending when a battle is under way on field 1.
 */
using UnityEngine;

public class Sabotaż : MonoBehaviour
{
    public MenadzerGracza gracz;

    public GameObject zbrojownia;
    public Dialog wprowadzenie;
    public Dialog driady;
    public Dialog drzewce1;
    public Dialog drzewce2;

    public EventJednostki eventDriady;
    public EventJednostki eventDrzewce1;
    public EventJednostki eventDrzewce2;
    public Dialog ending;

    bool[] jjuz;
    bool juz;
    bool wprowadzono;
    // Start is called before the first frame update
    void Start()
    {
        jjuz = new bool[4];
    }

    // Update is called once per frame
    void Update()
    {
        if(gracz.manadzerTury)
        {
            gracz.manadzerTury.wprowadzenie.gameObject.SetActive(false);
            gracz.drzewka.gameObject.SetActive(false);
        }

        // wprowadzono stops the intro dialog from restarting on later frames of turn 1.
        if(gracz.manadzerTury.aktualnaTura == 1 && wprowadzono == false)
        {
            wprowadzono = true;
            wprowadzenie.uruchomDialog();
        }


        // wygrałes is called on every frame while the armoury object is active, and the result
        // text is overwritten after each call.
        if(zbrojownia.gameObject.activeSelf == true)
        {
            gracz.manadzerTury.wygrałes();
            gracz.manadzerTury.wynik.text = "Ludzie stracili broń!";
        }
        if(jjuz[0] == false && eventDriady.przeciwnik.zyje == false && gracz.manadzerTury.manadzerWalki.podsumowanieWalki.activeSelf == false)
        {
            driady.uruchomDialog();
            jjuz[0] = true;
        }
        if (jjuz[1] == false && eventDrzewce1.przeciwnik.zyje == false && gracz.manadzerTury.manadzerWalki.podsumowanieWalki.activeSelf == false)
        {
            drzewce1.uruchomDialog();
            jjuz[1] = true;
        }
        if (jjuz[2] == false && eventDrzewce2.przeciwnik.zyje == false && gracz.manadzerTury.manadzerWalki.podsumowanieWalki.activeSelf == false)
        {
            drzewce2.uruchomDialog();
            jjuz[2] = true;
        }
        if(jjuz[3] == false && gracz.manadzerTury.manadzerWalki.walka == true && gracz.manadzerTury.manadzerWalki.obecnePole == 1)
        {
            ending.uruchomDialog();
            jjuz[3] = true;
        }
        gracz.manadzerTury.cele.objectiveText.text = "Zniszcz zbrojownie ludzi";
    }
}
