/*
 * Applies this object's starting bonuses and unlocks to player 0's capital, once, on the first
 * frame the TurnAndGame manager is found. The gold, wood and iron bonuses are added to the
 * capital's stats. Each flag is copied both into a stats field and into the zbudowane of the
 * paired doZbudowania entry, and that entry's licznikRazy is set to 1 when the flag is true.
 */
using UnityEngine;

public class BudynkiStartowe : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    public int bonusZłoto;
    public int bonusDrewno;
    public int bonusZelazo;
    public bool wymianaZasobów;
    public bool lvl1;
    public bool lvl2;
    public bool lvl3;
    /// <summary>
    /// The bonuses are added, not assigned, so this guard stops a second run from doubling them.
    /// </summary>
    private bool tylkoRaz;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(manadzerTury == null)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
            // This block runs only while manadzerTury is still null, so after a successful lookup
            // it is never reached again.
            if(manadzerTury.gracze[0] != null && !tylkoRaz)
            {
                tylkoRaz = true;
                manadzerTury.gracze[0].stolicaGracza.statsy.bonusZloto += bonusZłoto;
                manadzerTury.gracze[0].stolicaGracza.statsy.bonusDrewno += bonusDrewno;
                manadzerTury.gracze[0].stolicaGracza.statsy.bonusZelazo += bonusZelazo;
                manadzerTury.gracze[0].stolicaGracza.statsy.wymianaZasobow = wymianaZasobów;
                // doZbudowania entries 0, 2, 3 and 4 pair with wymianaZasobów, lvl1, lvl2 and
                // lvl3; entry 1 is not touched here.
                manadzerTury.gracze[0].stolicaGracza.doZbudowania[0].zbudowane = wymianaZasobów;
                
                if (wymianaZasobów)
                {
                    manadzerTury.gracze[0].stolicaGracza.doZbudowania[0].licznikRazy = 1;
                }
                // jednostka[0..2] take lvl1..lvl3. A false flag still writes false into both
                // places but leaves licznikRazy unchanged.
                manadzerTury.gracze[0].stolicaGracza.statsy.jednostka[0] = lvl1;
                manadzerTury.gracze[0].stolicaGracza.doZbudowania[2].zbudowane = lvl1;
                if (lvl1)
                {
                    manadzerTury.gracze[0].stolicaGracza.doZbudowania[2].licznikRazy = 1;
                }
                manadzerTury.gracze[0].stolicaGracza.statsy.jednostka[1] = lvl2;
                manadzerTury.gracze[0].stolicaGracza.doZbudowania[3].zbudowane = lvl2;
                if (lvl2)
                {
                    manadzerTury.gracze[0].stolicaGracza.doZbudowania[3].licznikRazy = 1;
                }
                manadzerTury.gracze[0].stolicaGracza.statsy.jednostka[2] = lvl3;
                manadzerTury.gracze[0].stolicaGracza.doZbudowania[4].zbudowane = lvl3;
                if (lvl3)
                {
                    manadzerTury.gracze[0].stolicaGracza.doZbudowania[4].licznikRazy = 1;
                }
               
            }
        }
    }
}
