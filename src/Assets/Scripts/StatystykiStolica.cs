using UnityEngine;

/// <summary>
/// Data holder only; values come from the Inspector or other scripts.
/// </summary>
public class StatystykiStolica : MonoBehaviour
{
    public int bonusZloto;
    public int bonusDrewno;
    public int bonusZelazo;

    public bool wymianaZasobow;

    public bool[] jednostka;

    public bool ulepszeniaActive;
    public int[] ulepszenie;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
