using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the hero panel's UI references only and has no behaviour of its own.
/// </summary>
public class SzkieletBohater : MonoBehaviour
{
    public Text atak, obrona, zarzadzanie, inteligencja;
    public GameObject panelUmiejetnosci;
    public Button plusAtak, plusObrona, plusZarzadzanie, plusInteligencja;

     public Slider xpBar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
