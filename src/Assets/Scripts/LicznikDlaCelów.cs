using UnityEngine;

public class LicznikDlaCelów : MonoBehaviour
{
    public int licznik;
    public int koniec;
    public TurnAndGame manadzerTury;
    public SavingOpowiesc saveManadzer;
    public bool juz;
    public int numerKolejnej;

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
        }
        if (!saveManadzer)
        {
            saveManadzer = FindObjectOfType<SavingOpowiesc>();
        }
        // Victory needs licznik to equal koniec exactly. juz ensures wygrałes is called only once.
        if (licznik == koniec && !juz)
        {
            manadzerTury.wygrałes();
            juz = true;
        }
    }
}
