/*
 * A popup that uruchom shows for a set time, fading its image by an equal alpha step each frame
 * and then hiding itself with alpha reset to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUP : MonoBehaviour
{
    public Image obraz;
    public Text tekst;
    public float czasZycia;
    private float dzielnik;


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (czasZycia > 0) {
            czasZycia -= Time.deltaTime;
            obraz.color = new Color(obraz.color.r, obraz.color.g, obraz.color.b, obraz.color.a - 1/dzielnik);
        }
        else
        {
            obraz.color = new Color(obraz.color.r, obraz.color.g, obraz.color.b, 1);
            this.gameObject.SetActive(false);
        }
    }

    public void uruchom(float naIle, string wiadomosc) {
        this.czasZycia = naIle;
        this.tekst.text = wiadomosc;
        // dzielnik is the lifetime measured in frames of the current length: 2 s at 0.02 s per
        // frame gives 100, so each frame removes 0.01 alpha.
        dzielnik = czasZycia / Time.deltaTime;
    }
}
