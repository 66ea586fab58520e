/*
 * Copies stored hero stats and resources onto player 0 once that player exists, overwriting the
 * stats and adding the resources.
 */
using UnityEngine;

public class SaveHelp : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    /// <summary>
    /// Set after the first transfer so resources are not added again on later frames.
    /// </summary>
    public bool oddano;
    public int poziom;
    public int punkty;
    public int doswiadczenie;
    public int atak;
    public int obrona;
    public int inteligencja;
    public int zarzadzanie;
    public int zloto;
    public int drewno;
    public int zelazo;
    public int krysztaly;
    public int jasnostal;
    void Start()
    {
        
    }

    
    void Update()
    {
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
        }

        // Waits each frame until gracze[0] is set, then applies everything once.
        if (manadzerTury.gracze[0] && !oddano)
        {
            oddano = true;
            manadzerTury.gracze[0].mojBohater.poziom = poziom;
            manadzerTury.gracze[0].mojBohater.punkty = punkty;
            manadzerTury.gracze[0].mojBohater.doswiadczenie = doswiadczenie;
            manadzerTury.gracze[0].mojBohater.atak = atak;
            manadzerTury.gracze[0].mojBohater.obrona = obrona;
            manadzerTury.gracze[0].mojBohater.inteligencja = inteligencja;
            manadzerTury.gracze[0].mojBohater.zarzadzanie = zarzadzanie;
            // Resources add to what the player holds, e.g. 100 gold plus a stored 50 gives 150.
            manadzerTury.gracze[0].złoto += zloto;
            manadzerTury.gracze[0].drewno += drewno;
            manadzerTury.gracze[0].zelazo += zelazo;
            manadzerTury.gracze[0].krysztaly += krysztaly;
            manadzerTury.gracze[0].jasnostal += jasnostal;
        }
    }
}
