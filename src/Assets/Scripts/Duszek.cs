/*
 * Moves a guide through its punkty waypoints one leg at a time. Each time the first player's first
 * army comes within 1.5 units, goOn starts a move toward the current waypoint. Reaching within
 * 0.25 of it advances obecnyCel and stops until the army catches up again.
 */
using UnityEngine;

public class Duszek : MonoBehaviour
{
    public float speed;
    public GameObject[] punkty;
    public int liczbaPunktow;
    public int obecnyCel;
    public TurnAndGame manadzerTury;
    public bool goOn;
    public bool isMocving;

    // Start is called before the first frame update
    void Start()
    {
        liczbaPunktow = punkty.Length;
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzerTury)
            manadzerTury = FindObjectOfType<TurnAndGame>();
        // Once obecnyCel equals the waypoint count no new leg starts, so the ghost rests at the
        // last point.
        if (goOn && obecnyCel < liczbaPunktow)
        {
            goOn = false;
            isMocving = true;
        }
        if (isMocving)
        {
        gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, punkty[obecnyCel].transform.position, Time.deltaTime * speed);
        if (manadzerTury.obliczanieOdleglosci(gameObject.transform.position, punkty[obecnyCel].transform.position) < 0.25f)
        {
            obecnyCel++;
            isMocving = false;
        }
        }
        if (manadzerTury.obliczanieOdleglosci(gameObject.transform.position, manadzerTury.gracze[0].armieGracza[0].gameObject.transform.position) < 1.5f)
        {
            goOn = true;
            manadzerTury.cele.objectiveText.text = "Idź za duszkiem";
        }
    }
}
