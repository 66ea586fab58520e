using UnityEngine;

public class OnePerTurn : MonoBehaviour
{
    public bool uzyto;
    public TurnAndGame turnManadzer;
    public int zapamietanaTura;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!turnManadzer){
            turnManadzer = FindObjectOfType<TurnAndGame>();
        }

        // The flag clears once the turn counter has passed the remembered turn, so a second use
        // within the same turn stays blocked.
        if(uzyto == true && zapamietanaTura < turnManadzer.aktualnaTura){
            uzyto = false;
        }
    }

    public void uzycie(){
        uzyto=true;
        zapamietanaTura = turnManadzer.aktualnaTura;
    }

}
