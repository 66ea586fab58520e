/*
 * Runs a siege with a turn limit. The player wins when the main neutral army dies after turn 1,
 * and loses when turns exceed maksCzas while it lives and no army holds the capital's zone. Each
 * frame it sums level 1 to 3 units across the map's neutral armies into liczby and shows the turns
 * left. If the limit passes with an army in the capital, it once merges those sums into the main
 * army, adjusts for difficulty and starts the battle directly.
 */
using UnityEngine;

public class OblężenieWg : MonoBehaviour
{
    public NeutralArmii[] armieNaMapie;
    public NeutralArmii głównaArmia;
    public Objetctives cele;
    public TurnAndGame turnManadzer;
    public int maksCzas;
    bool wydarzenie;
    public int[] liczby;
    bool rozstawienie;
    bool potrzebne;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!cele)
        {
            cele = FindObjectOfType<Objetctives>();
        }
        if (!turnManadzer)
        {
            turnManadzer = FindObjectOfType<TurnAndGame>();
        }
        else if (!potrzebne)
        {
            // Difficulty is read once, after the game start fires. Difficulty 0 sets the limit to
            // 20 turns; other values keep the inspector's maksCzas.
            if(turnManadzer.start.wybór.start.wystartowano)
            {
                potrzebne = true;
                if (turnManadzer.start.wybór.wyborTrudnosci.value == 0)
                    maksCzas = 20;
            }
        }
        if (!głównaArmia.zyje && turnManadzer.aktualnaTura > 1)
        {
            turnManadzer.wygrałes();
            turnManadzer.gracze[turnManadzer.aktualnyGracz].sprawdzanieZaopatrzenia();
            turnManadzer.wynik.text = "Wynik: " + turnManadzer.gracze[turnManadzer.aktualnyGracz].zaopatrzenie;
            Debug.Log("Win");
        }
        else if (turnManadzer.aktualnaTura > maksCzas && !turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaJest && głównaArmia.zyje)
        {
            turnManadzer.przegrales();
            turnManadzer.wynik.text = "Następnym razem ci się uda <3";
        }
        // liczby is rebuilt every frame and needs at least three entries.
        for (int i = 0; i < liczby.Length; i++)
        {
            liczby[i] = 0;
        }
        for (int i = 0; i < armieNaMapie.Length; i++)
        {
            // The inner loop uses the first army's slot count for every army, so each listed army
            // needs at least that many slots.
            for (int j = 0; j < armieNaMapie[0].jednostkiNeutralne.Length; j++)
            {
                if (armieNaMapie[i].jednostkiNeutralne[j].poziomJednostki == 1)
                    liczby[0] += armieNaMapie[i].jednostkiNeutralne[j].liczebność;
                else if (armieNaMapie[i].jednostkiNeutralne[j].poziomJednostki == 2)
                    liczby[1] += armieNaMapie[i].jednostkiNeutralne[j].liczebność;
                else if (armieNaMapie[i].jednostkiNeutralne[j].poziomJednostki == 3)
                    liczby[2] += armieNaMapie[i].jednostkiNeutralne[j].liczebność;
            }
        }
        if (cele)
        {
        // For example, maksCzas 20 on turn 14 shows 6.
        cele.objectiveText.text = "Pozostało: " + (maksCzas - turnManadzer.aktualnaTura) + " tur";
        }
        if (turnManadzer.aktualnaTura > maksCzas && !wydarzenie && turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaJest)
        {
            // The main army's own level 1 to 3 units are added to the totals and its slots
            // emptied, so it becomes the sum of all forces.
            for (int i = 0; i < głównaArmia.jednostkiNeutralne.Length; i++)
            {
                if (głównaArmia.jednostkiNeutralne[i].poziomJednostki == 1)
                    liczby[0] += głównaArmia.jednostkiNeutralne[i].liczebność;
                else if (głównaArmia.jednostkiNeutralne[i].poziomJednostki == 2)
                    liczby[1] += głównaArmia.jednostkiNeutralne[i].liczebność;
                else if (głównaArmia.jednostkiNeutralne[i].poziomJednostki == 3)
                    liczby[2] += głównaArmia.jednostkiNeutralne[i].liczebność;
                głównaArmia.jednostkiNeutralne[i].liczebność = 0;
                głównaArmia.jednostkiNeutralne[i].poziomJednostki = 0;

            }
            if (turnManadzer.start.wybór.wyborTrudnosci.value == 0)
            {
                // Easy difficulty takes 5 from each level total, for example 12, 8 and 6 become 7,
                // 3 and 1.
                liczby[0] -= 5;
                liczby[1] -= 5;
                liczby[2] -= 5;
            }
            else if (turnManadzer.start.wybór.wyborTrudnosci.value == 2)
            {
                // Hard difficulty also puts 5 level-3 units in slots 0 and 4, so the main army
                // needs at least five slots.
                głównaArmia.jednostkiNeutralne[0].poziomJednostki = 3;
                głównaArmia.jednostkiNeutralne[0].liczebność = 5;
                głównaArmia.jednostkiNeutralne[4].poziomJednostki = 3;
                głównaArmia.jednostkiNeutralne[4].liczebność = 5;
            }
            głównaArmia.jednostkiNeutralne[1].poziomJednostki = 1;
            głównaArmia.jednostkiNeutralne[1].liczebność = liczby[0];
            głównaArmia.jednostkiNeutralne[2].poziomJednostki = 2;
            głównaArmia.jednostkiNeutralne[2].liczebność = liczby[1];
            głównaArmia.jednostkiNeutralne[3].poziomJednostki = 3;
            głównaArmia.jednostkiNeutralne[3].liczebność = liczby[2];
            głównaArmia.walki.ładowanie.gameObject.SetActive(true);
            if (turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaJest)
            {
                // Pairs slot by slot, giving attackers battle numbers from 0 and defenders i + 5;
                // the player army's slot count sets the loop length.
                for (int i = 0; i < turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.jednostki.Length; i++)
                {
                    głównaArmia.walki.armiaAtakujaca[i] = turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.jednostki[i];
                    głównaArmia.walki.armiaAtakujaca[i].numerWWalce = i;
                    głównaArmia.walki.armiaBroniaca[i] = głównaArmia.jednostkiNeutralne[i];
                    głównaArmia.walki.armiaBroniaca[i].numerWWalce = i + 5;
                    głównaArmia.manadzerTury.walka = true;
                }
            }
            // Sets both sides, plays sound 1 and starts the battle on the main army's field;
            // wydarzenie keeps this to one time.
            głównaArmia.walki.atakuje = turnManadzer.gracze[turnManadzer.aktualnyGracz].stolicaGracza.strefa.armiaWStrefie.gameObject;
            głównaArmia.walki.bruni = głównaArmia.gameObject;
            głównaArmia.muzyka.dzwiek(1);
            głównaArmia.walki.rozpoczecieWalki(głównaArmia.numerPola);
            głównaArmia.walki.miejsceWalki = głównaArmia.gameObject.transform;
            głównaArmia.panelSpotkania.SetActive(false);
            wydarzenie = true;
        }
    }
}
