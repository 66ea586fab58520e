using UnityEngine;

public class DialogOnDeath : MonoBehaviour
{
    public OddziałJednostek kto;
    public Dialog co;
    bool raz;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // raz stops the dialog from restarting every frame once the unit is gone.
        if (kto.poziomJednostki == 0 && !raz)
        {
            raz = true;
            co.uruchomDialog();
        }
        // Both objects are destroyed only when Space is pressed on the dialog's last line.
        if (raz && Input.GetKeyDown(KeyCode.Space) && co.manadzer.III == 0 && co.dlugosc == co.obecnaLinia)
        {
            Destroy(co.gameObject);
            Destroy(gameObject);
        }
    }
}
