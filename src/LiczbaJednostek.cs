/*
 * Each frame moves this object toward Śledz by speed*Time.deltaTime of the remaining gap, so it
 * eases in rather than snapping.
 */
using UnityEngine;
using UnityEngine.UI;

public class LiczbaJednostek : MonoBehaviour
{
    public GameObject Śledz;
    public float speed;
    public Text liczba;
    public Slider pasekZycia;
    public Slider pasekTarczy;

    void Start()
    {
        
    }
    void Update()
    {
        if (Śledz) {

            transform.position = Vector3.Lerp(transform.position, Śledz.gameObject.transform.position, speed * Time.deltaTime);
        }
    }
}
