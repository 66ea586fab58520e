using UnityEngine;

/// <summary>
/// Shrinks the object in steps at a fixed interval.
/// </summary>
public class ZnikajacaTarcza : MonoBehaviour
{
    public float predkoscZnikania;
    private float licznik;
    public float okres;
    // Start is called before the first frame update
    void Start()
    {
        licznik = okres;
    }

    // Update is called once per frame
    void Update()
    {
        // Every okres seconds, x and y are divided by predkoscZnikania, so a value of 2 halves
        // them each step. z is held at 1.
        licznik -= Time.deltaTime;
        if(licznik <= 0)
        {
            this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x / predkoscZnikania, this.gameObject.transform.localScale.y / predkoscZnikania, 1);
            licznik = okres;
        }
    }
}
