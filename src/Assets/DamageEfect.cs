/*
 * A floating damage number. It stays invisible until its start delay runs out, then shows dmg with
 * "!!" on a critical hit, rises at speed units per second and destroys itself once czasZycia
 * seconds have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageEfect : MonoBehaviour
{
    public float speed;
    public int dmg;

    public Text wyswietlenie;

    public float czasZycia;

    public float opuznienie;
    public bool kryt;
    // Start is called before the first frame update
    void Start()
    {
        // Hidden from the start, so a delayed number does not show before its delay ends.
        if(opuznienie > 0)
        {
            wyswietlenie.color = new Color(wyswietlenie.color.r, wyswietlenie.color.g, wyswietlenie.color.b, 0);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (opuznienie <= 0)
        {
            czasZycia -= Time.deltaTime;

            wyswietlenie.color = new Color(wyswietlenie.color.r, wyswietlenie.color.g, wyswietlenie.color.b, 255);

            wyswietlenie.text = "" + dmg;

            if (kryt)
            {
                wyswietlenie.text += "!!";
            }
            transform.position = new Vector3(transform.position.x, transform.position.y + (speed * Time.deltaTime), transform.position.z);

            if (czasZycia <= 0)
            {
                Destroy(this.gameObject);
            }
        }else
        {
            opuznienie -= Time.deltaTime;
        }
    }
}
