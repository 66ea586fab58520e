/*
 * Keeps the shared hero unit template (tpy.bohater) in step with the current player's hero. Each
 * frame it compares four hero stats with cached copies and adds any change to the template's
 * three-entry arrays. Attack and defence feed atak and obrona at twice the change, while
 * intelligence and management feed zasieg and predkosc one to one.
 */
using UnityEngine;

public class Bohaterska : MonoBehaviour
{
    public TurnAndGame manadzerTury;
    private int poprzedniAtak;
    private int poprzedniaObrona;
    private int poprzedniaInteligencja;
    private int poprzednieZarzadzanie;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Until a TurnAndGame is found the frame ends here, so stats are first applied on a later
        // frame.
        if (!manadzerTury)
        {
            manadzerTury = FindObjectOfType<TurnAndGame>();
            return;
        }
        
        // The caches start at zero, so the first check adds the full stat. They are not kept per
        // player, so switching aktualnyGracz applies the difference between the two heroes.
        if(poprzedniAtak != manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.atak)
        {
            for (int i = 0; i < 3; i++)
            {
                // Example: atak rising from 3 to 5 adds 2 * 2 = 4 to each of atak[0], atak[1] and
                // atak[2].
                manadzerTury.tpy.bohater.atak[i] += 2 * (manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.atak - poprzedniAtak);
            }
            poprzedniAtak = manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.atak;
        }

        if(poprzedniaObrona != manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.obrona)
        {
            for (int i = 0; i < 3; i++)
            {
                manadzerTury.tpy.bohater.obrona[i] += 2 * (manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.obrona - poprzedniaObrona);
            }
            poprzedniaObrona = manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.obrona;
        }

        if (poprzedniaInteligencja != manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.inteligencja)
        {
            for (int i = 0; i < 3; i++)
            {
                manadzerTury.tpy.bohater.zasieg[i] += 1 * (manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.inteligencja - poprzedniaInteligencja);
            }
            poprzedniaInteligencja = manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.inteligencja;
        }

        if (poprzednieZarzadzanie != manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.zarzadzanie)
        {
            for (int i = 0; i < 3; i++)
            {
                manadzerTury.tpy.bohater.predkosc[i] += 1 * (manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.zarzadzanie - poprzednieZarzadzanie);
            }
            poprzednieZarzadzanie = manadzerTury.gracze[manadzerTury.aktualnyGracz].mojBohater.zarzadzanie;
        }
    }
}
