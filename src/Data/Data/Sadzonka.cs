using UnityEngine;

public class Sadzonka : MonoBehaviour
{
    public BudynkiNaMapie miejsce;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // When the site flags tree destruction, the sapling takes one tree and one ekosystem
        // point, then destroys itself.
        if(miejsce.zniszczenieDrzew)
        {
            miejsce.liczbaDrzew -= 1;
            miejsce.manadzerTury.gracze[miejsce.manadzerTury.aktualnyGracz].drzewka.lasDrzewo[miejsce.manadzerTury.aktualnyGracz].ekosystem -= 1;
            Destroy(this.gameObject);
            
        }
        
    }
}
