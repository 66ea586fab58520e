/*
 * Steers a neutral PoruszająceAI across the grid through this target object. Each time the target
 * overlaps a Znajdzka or Kolizja object, it is nudged one unit in a random direction and a short
 * timer restarts. When the timer runs out and targetZDala is still set, the AI jumps onto the
 * target and a kratka copy is left at the AI's old position.
 */
using UnityEngine;

public class TargetNeutral : MonoBehaviour
{
    public PoruszająceAI myAi;
    private int losowanie;
    /// <summary>
    /// Each nudge resets this to 0.25 seconds, so the AI jumps only after the target has stayed
    /// clear of blocking objects for that long.
    /// </summary>
    public float licznik;
    public GameObject kratka;
    private Vector3 poprzedniaPozycja;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        licznik -= Time.deltaTime;
        if(licznik <= 0)
        {
            if (myAi.targetZDala)
            {
                poprzedniaPozycja = myAi.gameObject.transform.position;
                myAi.gameObject.transform.position = this.gameObject.transform.position;
                // After the previous line both positions are already equal, so this assignment
                // leaves the target where it is.
                this.gameObject.transform.position = myAi.gameObject.transform.position;
                // Clearing targetZDala stops further jumps until the AI sets it again, even though
                // licznik keeps dropping below zero.
                myAi.targetZDala = false;
                Instantiate(kratka, poprzedniaPozycja, Quaternion.Euler(Vector3.zero));
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Znajdzka" || collision.gameObject.tag == "Kolizja")
        {
            if (myAi.targetZDala)
            {
                // Random.Range with int bounds excludes the upper bound, so losowanie is 0 to 3: 0
                // moves up, 1 right, 2 down, 3 left.
                losowanie = Random.Range(0, 4);
                if (losowanie == 0)
                {
                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 1, this.gameObject.transform.position.z);
                }
                else if (losowanie == 2)
                {
                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y - 1, this.gameObject.transform.position.z);
                }
                else if (losowanie == 1)
                {
                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + 1, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                }
                else if (losowanie == 3)
                {
                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x - 1, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                }
                licznik = 0.25f;
            }
        }
    }

}
