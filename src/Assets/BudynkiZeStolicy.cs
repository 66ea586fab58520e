using UnityEngine;


//------------------------------------
//---------Budynki ze Stolicy---------
//------------------------------------

public class BudynkiZeStolicy : MonoBehaviour
{
    [Header ("Textury budynku - nie mają wpływu na rozgrywkę")]

    //nazwa budynku
    public string[] nazwa;

    //koszt poszczególnego surowca
    public int[] kosztZloto;
    public int[] kosztDrewno;
    public int[] kosztZelazo;


    public int kosztKrysztaly;
    public int kosztJasnostal;


    //opis budynku - nie ma wpływu na rozgrywkę
    public string[] opis;

    public bool zbudowane;

    public int ileRazy;

    public int licznikRazy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so zbudowane is forced back to false while licznikRazy is below
        // ileRazy. It can only stay true once the counts meet.
        if(ileRazy > licznikRazy)
        {
            zbudowane = false;
        }
    }
}
