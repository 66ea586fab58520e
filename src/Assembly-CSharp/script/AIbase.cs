using UnityEngine;

/// <summary>
/// Hands every unit of player 0's first army to the AI once, at start.
/// </summary>
public class AIbase : MonoBehaviour
{
    public ManadzerWalki walka;
    public NeutralArmii przeciwnik;
    public GameObject next;
    private bool juz;
    // Start is called before the first frame update
    void Start()
    {
        if (!walka)
        {
            walka = FindObjectOfType<ManadzerWalki>();
        }
        if (walka)
        {
            // Only armieGracza[0] of player 0 is flagged; other armies and players keep
            // AIkontrolled as it was.
            for (int i = 0; i < walka.manadzerTury.gracze[0].armieGracza[0].jednostki.Length; i++)
            {
                walka.manadzerTury.gracze[0].armieGracza[0].jednostki[i].AIkontrolled = true;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
