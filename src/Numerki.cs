/*
 * A floating number that rebuilds its text as "+damage text" every frame, rises by speed per
 * second, and destroys itself when czasRozpadu runs out.
 */
using UnityEngine;
using TMPro;

public class Numerki : MonoBehaviour
{
    public float speed;
    public int damage;
    public string text;
    public TextMeshProUGUI numer;
    public float czasRozpadu;



    void Start()
    {

    }

    void Update()
    {
        numer.text = "+" + damage + " " + text;
        numer.gameObject.transform.position = new Vector3(numer.gameObject.transform.position.x, numer.gameObject.transform.position.y + speed * Time.deltaTime, numer.gameObject.transform.position.z);

        czasRozpadu -= Time.deltaTime;

        if (czasRozpadu <= 0) {
            Destroy(this.gameObject);
        }
    }
}
