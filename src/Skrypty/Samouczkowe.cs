using UnityEngine;

public class Samouczkowe : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
            // opisFrakcji is set only once, when the manager is first found.
            manadzerTury.opisFrakcji = true;
        }
        // Reapplied every frame, so anything that changes player 0's faction or capital 0's
        // numerek is overridden.
        manadzerTury.gracze[0].frakcja = "Ludzie";
        manadzerTury.wszystkieStolice[0].numerek = 0;
    }
}
