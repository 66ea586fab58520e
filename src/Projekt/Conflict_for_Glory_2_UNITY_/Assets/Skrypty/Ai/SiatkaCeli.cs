using UnityEngine;

public class SiatkaCeli : MonoBehaviour
{
    public Cele[] wszystkie;//jest;
    public Cele[] temp;//jest;
    public int lastOne;//jest;
    public TurnAndGame manadzerTury;//jest;
    public bool juz;//jest;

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

    public void zamien(int jeden, int dwa)
    {
        Cele hola = wszystkie[jeden];
        wszystkie[jeden] = wszystkie[dwa];
        wszystkie[dwa] = hola;
    }
}
