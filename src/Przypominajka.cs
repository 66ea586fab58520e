/*
 * A floating reminder placed at gdzie that rises by speed per second, stays at gdzie's z and full
 * opacity, and destroys itself when czasZycia runs out.
 */
using UnityEngine;
using TMPro;

public class Przypominajka : MonoBehaviour
{
    public TextMeshProUGUI wyswietlenie;
    public float czasZycia;
    public Vector3 gdzie;
    public float speed;



    void Start()
    {
        wyswietlenie.gameObject.transform.position = gdzie;
    }

    void Update()
    {
        czasZycia -= Time.deltaTime;
        wyswietlenie.color = new Color(wyswietlenie.color.r, wyswietlenie.color.g, wyswietlenie.color.b, 255);
        wyswietlenie.gameObject.transform.position = new Vector3(wyswietlenie.gameObject.transform.position.x, wyswietlenie.gameObject.transform.position.y + speed * Time.deltaTime, gdzie.z);

        if (czasZycia <= 0) {
            Destroy(this.gameObject);
        }
    }
}
