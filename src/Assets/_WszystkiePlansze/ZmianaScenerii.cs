/*
 * Once the kiedy dialog object is gone, starts a single battle between this area's przeciwnicy and
 * the player's army numerArmii through a PrzyciskDoBoju, set up as an attack on siedlisko.
 */
using UnityEngine;

public class ZmianaScenerii : MonoBehaviour
{
    public Dialog kiedy;
    public PoleWalki ktore;

    public TurnAndGame manadzerTury;
    public NeutralArmii siedlisko;
    public PrzyciskDoBoju walka;
    public int numerArmii;
    public OddziałJednostek[] przeciwnicy;

    bool odpalone;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }
        if(!kiedy && odpalone == false)
        {
            odpalone = true;
            Debug.Log("Lul");
            if (!walka)
            {
                walka = siedlisko.walka.GetComponent<PrzyciskDoBoju>();
            }
            walka.armia = gameObject.GetComponent<NeutralArmii>();
            

            // Unit i of the player's army is paired with przeciwnicy[i], so that army and both
            // sides of walka need at least przeciwnicy.Length slots.
            for (int i = 0; i < przeciwnicy.Length; i++)
            {
                walka.stronaBroniaca[i] = przeciwnicy[i];
                walka.stronaAtakujaca[i] = manadzerTury.gracze[0].armieGracza[numerArmii].jednostki[i];
            }
            walka.go = true;

            siedlisko.walki.miejsceZaczecia.transform.position = manadzerTury.gracze[0].armieGracza[numerArmii].gameObject.transform.position;
            siedlisko.atakującaArmia = manadzerTury.gracze[0].armieGracza[numerArmii];
            // When walka was taken from siedlisko.walka above, this sets the same component again,
            // so its armia ends up as siedlisko's army.
            siedlisko.walka.GetComponent<PrzyciskDoBoju>().armia = siedlisko.gameObject.GetComponent<NeutralArmii>();
            siedlisko.panelSpotkania.gameObject.SetActive(true);
            siedlisko.muzyka.dzwiek(7);
            siedlisko.jestemAtakowany = true;
            walka.przycisk();
        }
    }
}
