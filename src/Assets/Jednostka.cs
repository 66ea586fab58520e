using UnityEngine;


//----------------------------------
//-------Statystyki jednostki-------
//----------------------------------


public class Jednostka : MonoBehaviour
{
    /// <summary>
    /// Every stat array holds one column per faction, indexed by frakcja as UnikalnaJednostka
    /// writes it. All arrays should share nazwa's length, which other loops use as their bound.
    /// </summary>
    [Header("Statystyki Jednostki")]
    public string[] nazwa; //--------------nazwa jednostki
    public int[] atak; //------------------statystyka ataku jednostki
    public int[] obrona; //----------------statystyka obrony jednostki
    public int[] predkosc; //--------------statystyka prędkosci jednostki
    public int[] inicjatywa; //------------pierwszeństwo do ataku
    public int[] obrazeniaMin; //----------minimalne obrażenia zadawane przez jednostkę
    public int[] obrazeniaMaks; //---------maksymalne obrażenia zadawane przez jednostkę
    public int[] kryt; //------------------statystyka szansy na krytyka u jednostki
    public int[] zycie; //-----------------punkty zdrowia jednostki

    [Header("Koszty Jednostki")]
    public int[] koszt; //-----------------koszt rekrutacji jednostki
    public int[] zaopatrzenie; //----------koszt zaopatrzenia jednostki w turze
    public int[] zasieg;

    public string[] opis; //---------------opis jednostki - nie ma wpływu na rozgrywkę

    /// <summary>
    /// Per-faction flags and bonuses, indexed the same way as the stats above.
    /// </summary>
    public bool[] lekka, ciezka, strzelec; //Typ jednostki
    public int[] bonusPrzeciwkoLekkim, bonusPrzeciwkoCiezkim, bonusPrzeciwkoStrzelcom;

    //grafiki
    public Sprite[] portret;
    public bool[] custom;
    public int[] customN;

    public bool[] tarczaNaStart;

    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    
}
