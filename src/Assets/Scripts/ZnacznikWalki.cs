using UnityEngine;

public class ZnacznikWalki : MonoBehaviour
{
    public ManadzerWalki walka;
    public bool jest;
    public bool target;
    // Start is called before the first frame update
    void Start()
    {
        walka = FindObjectOfType<ManadzerWalki>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// jest turns true only when the active battle unit enters a marker flagged target. Nothing
    /// here resets it.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Jednostka" && target == true && collision.GetComponent<OddziałJednostek>() == walka.obecnaJednostka)
        {
            jest = true;
        }
    }
}
