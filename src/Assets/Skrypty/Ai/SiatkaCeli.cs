using UnityEngine;

/// <summary>
/// Holds the target array. juz mirrors whether the game has started.
/// </summary>
public class SiatkaCeli : MonoBehaviour
{
    public Cele[] wszystkie;
    public Cele[] temp;
    public int lastOne;
    public TurnAndGame manadzerTury;
    public bool juz;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!manadzerTury){
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        juz = manadzerTury.start.wystartowano;
    }

    /// <summary>
    /// Swaps two entries of wszystkie. Equal indices leave it unchanged, and an out-of-range index
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void zamien(int jeden, int dwa)
    {
        Cele zamieniany = wszystkie[jeden];
        wszystkie[jeden] = wszystkie[dwa];
        wszystkie[dwa] = zamieniany;
    }
}
