/*
 * Runs a relief scenario on a turn budget. Each new turn costs one, and each newly cleared zone
 * adds five turns and upgrades every zone with the count cleared so far. Cleared zones are hidden.
 * Running out before the main zone is cleared loses; clearing it with every listed zone completed
 * wins.
 */
using UnityEngine;

public class Odsiecz : MonoBehaviour
{
    public StrefyPrzeciwnikow[] objectives;
    public StrefyPrzeciwnikow mainObjective;
    public bool[] completed;
    public Objetctives cele;
    public TurnAndGame turnManadzer;
    public int pozostaleTury;
    public int ukonczono;
    int poprzedniaTura;
    bool wioski;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at 1 means the first decrement happens when the turn counter reaches 2.
        poprzedniaTura = 1;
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
        sprawdzanie();
        wioski = true;
        for (int i = 0; i < objectives.Length; i++)
        {
            if (objectives[i].clear && !completed[i])
            {
                pozostaleTury += 5;
                ukonczono++;
                for (int j = 0; j < objectives.Length; j++)
                {
                    objectives[j].upgrade(ukonczono);
                }
                completed[i] = true;
            }
            if (objectives[i].clear)
                objectives[i].gameObject.SetActive(false);
            if (!completed[i])
                wioski = false;
        }
        if (pozostaleTury <= 0 && !mainObjective.clear)
        {
            turnManadzer.przegrales();
        }
        else 
        {
            cele.objectiveText.text = "Pozostale tury: " + pozostaleTury;
        }
        if (mainObjective.clear && wioski)
            turnManadzer.wygrałes();
    }
    public void sprawdzanie()
    {
        // Subtracts a single turn per check, even if several turns passed since the last frame.
        if (poprzedniaTura < turnManadzer.aktualnaTura)
        {
            pozostaleTury--;
            poprzedniaTura = turnManadzer.aktualnaTura;
        }
    }
}
