using UnityEngine;
using UnityEngine.UI;

public class MgłaWojny : MonoBehaviour
{
    public GameObject punktMin;
    public GameObject punktMax;
    public GameObject cegiełka;

    private Vector3 min;
    private Vector3 max;
    private Vector3 aktualnaCegła;

    //ściągnięcia
    public MovementManager movMan;

    void Start()
    {
        
    }

    /// <summary>
    /// Needs a MovementManager with minPunkt and maxPunkt set; if max is not above min on an axis,
    /// no bricks are made.
    /// </summary>
    public void rozpoczecieMapy()
    {
        //Ustawienie najmniejszego i największego punktu na mapie
        movMan = FindObjectOfType<MovementManager>();
        min = movMan.minPunkt.transform.position;
        max = movMan.maxPunkt.transform.position;

        //korekta obiektów by dokładne dane pokazywały
        min = new Vector3(min.x += 0.5f, min.y += 0.5f, min.z);

        //tyle ile na osi pionowej bloków - na każdej pozycji stworzy blok pionowo ciągły
        for (int ciaglosc = 0; ciaglosc < max.y - min.y; ciaglosc++)
        {
            //tyle ile na osi poziomej bloków
            for (int i = 0; i < max.x - min.x; i++)
            {
                // With min.x 0 and max.x 10, the 0.5 shift gives ten bricks at x 0.5 to 9.5; z is
                // always -1.
                aktualnaCegła = new Vector3(min.x + i, min.y + ciaglosc, -1);
                Instantiate(cegiełka, aktualnaCegła, Quaternion.Euler(Vector3.zero));
            }
        }
    }

}
