using UnityEngine;

public class JednostkiGlobalne : MonoBehaviour
{
    public Jednostka[] typyJednostek;
    public Jednostka jednostkaBohaterska;
    public OddziałJednostek jednostkaZero;
    public Jednostka typZero;
    public bool gracza;
    public TurnAndGame manadzerTury;
    public JednostkiGlobalne ja;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Searched for each frame until found, so the reference need not be set in the inspector.
        if (manadzerTury == null)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
    }
}
