/*
 * Each frame it reports its own position as the capital point of player numerGracza to
 * Rozpoczecie. When bezStolicy is set and the game has no more players than that number, it also
 * hides the matching capital.
 */
using UnityEngine;

public class MiejsceStolicy : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    public Rozpoczecie start;

    public bool bezStolicy;
    public int numerGracza;

    // Start is called before the first frame update
    void Start()
    {
        manadzerTury = FindObjectOfType<TurnAndGame>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!start)
        {
            start = FindObjectOfType<Rozpoczecie>();
        }

        if(!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }

        // punktStolicy needs more than numerGracza entries.
        start.punktStolicy[numerGracza] = transform.position;
        if (bezStolicy && numerGracza >= manadzerTury.gracze.Length)
        {
            manadzerTury.wszystkieStolice[numerGracza].gameObject.SetActive(false);
            manadzerTury.wszystkieStolice[numerGracza].jedenNaTure = true;
        }
    }
}
