using UnityEngine;

/// <summary>
/// Shared stat table. Bohaterska edits bohater here, and every holder of this reference sees the
/// change.
/// </summary>
public class Typy : MonoBehaviour
{
    public Jednostka[] typyJednostek;
    public Jednostka bohater;
    public OddziałJednostek jednostkaZero;
    public Jednostka typZero;
    public bool gracza;

    public TurnAndGame manadzerTury;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
