/*
 * Holds a player's hero: four stats, a level, experience and unspent skill points. On its first
 * Update it binds to the scene's shared SzkieletBohater UI and wires the four plus buttons. During
 * its owner's turn it refreshes the texts and the XP bar and levels up once the threshold is
 * reached. Each button spends a point. Attack and defence also raise every unit type's stats, and
 * intelligence raises the experience multiplier. If the selected army is mid-move, the move is
 * undone before a point is spent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bohater : MonoBehaviour
{
    /// <summary>
    /// The XP needed to leave level poziom is 100 + 40 × poziom. For example, level 2 needs 180.
    /// </summary>
    public const int zwiekszenieCoPoziom = 40;
    
    public Text atakText;
    public int atak;

    public Text obronaText;
    public int obrona;

    public Text zarzadzanieText;
    public int zarzadzanie;

    public Text inteligencjaText;
    public int inteligencja;

    public GameObject panelDodania;

    public Button plusAtak;
    public Button plusObrona;
    public Button plusZarzadzanie;
    public Button plusInteligencja;

    public int poziom;
    public int doswiadczenie;

    public float mnoznikDoswiadczenia;

    public SzkieletBohater szkielet;

    public MenadzerGracza mojGracz;

    public Slider xpbar;

    public int punkty;

    private void Start()
    {
        mnoznikDoswiadczenia = 1f;
    }

    private void Update()
    {
        // Every Bohater that runs this adds its listeners to the same shared buttons, so each
        // handler checks that its owner is the current player.
        if(!szkielet)
        {
            szkielet = FindObjectOfType<SzkieletBohater>();
            atakText = szkielet.atak;
            obronaText = szkielet.obrona;
            zarzadzanieText = szkielet.zarzadzanie;
            inteligencjaText = szkielet.inteligencja;
            panelDodania = szkielet.panelUmiejetnosci;
            plusAtak = szkielet.plusAtak;
            plusAtak.onClick.AddListener(przyciskAtak);
            plusObrona = szkielet.plusObrona;
            plusObrona.onClick.AddListener(przyciskObrona);
            plusZarzadzanie = szkielet.plusZarzadzanie;
            plusZarzadzanie.onClick.AddListener(przyciskZarzadzanie);
            plusInteligencja = szkielet.plusInteligencja;
            plusInteligencja.onClick.AddListener(przyciskInteligencja);
            xpbar = szkielet.xpBar;
        }

        // The skill panel is closed during the owner's turn whenever no points are left.
        if (punkty < 1 && mojGracz.numerGracza == mojGracz.manadzerTury.aktualnyGracz)
        {
            panelDodania.gameObject.SetActive(false);
        }

        if (mojGracz.numerGracza == mojGracz.manadzerTury.aktualnyGracz)
        {
            xpbar.maxValue = 100 + zwiekszenieCoPoziom * poziom;
            xpbar.value = doswiadczenie;
            atakText.text = "" + atak;
            obronaText.text = "" + obrona;
            zarzadzanieText.text = "" + zarzadzanie;
            inteligencjaText.text = "" + inteligencja;
            // At most one level is gained per frame, and leftover XP carries over. For example,
            // 130 XP at level 0 leaves 30 XP at level 1 with one point, and it also triggers the
            // skill trees' lvlup.
            if (doswiadczenie >= 100 + zwiekszenieCoPoziom * poziom)
            {
                doswiadczenie -= 100 + zwiekszenieCoPoziom * poziom;
                poziom++;
                punkty++;
                mojGracz.drzewka.lvlup();
                panelDodania.gameObject.SetActive(true);
            }
        }
    }

    public void przyciskAtak()
    {
        if (mojGracz.numerGracza == mojGracz.manadzerTury.aktualnyGracz)
        {
            // The move in progress is undone: the army returns to its starting position, the
            // travel points are refunded and zniszczenie is raised.
            if (mojGracz.movMan.aktualnaArmia.isMoving)
            {
                mojGracz.movMan.aktualnaArmia.transform.position = mojGracz.movMan.pozycjaPoczatkowa;
                mojGracz.movMan.aktualnaArmia.movementPoints += mojGracz.movMan.punktyNaPodroz;
                mojGracz.movMan.aktualnaArmia.isMoving = false;
                mojGracz.movMan.zniszczenie = true;
            }
            atak++;
            punkty--;
            // Bounds come from the capital's mojeTypy while writes go to mojGracz.typy, so the two
            // must have matching array shapes.
            for (int i = 0; i < mojGracz.stolicaGracza.mojeTypy.typyJednostek.Length; i++)
            {
                for (int j = 0; j < mojGracz.stolicaGracza.mojeTypy.typyJednostek[i].atak.Length; j++)
                {
                    mojGracz.typy.typyJednostek[i].atak[j]++;
                }
            }
        }
    }

    public void przyciskObrona()
    {
        if (mojGracz.numerGracza == mojGracz.manadzerTury.aktualnyGracz)
        {
            if (mojGracz.movMan.aktualnaArmia.isMoving)
            {
                mojGracz.movMan.aktualnaArmia.transform.position = mojGracz.movMan.pozycjaPoczatkowa;
                mojGracz.movMan.aktualnaArmia.movementPoints += mojGracz.movMan.punktyNaPodroz;
                mojGracz.movMan.aktualnaArmia.isMoving = false;
                mojGracz.movMan.zniszczenie = true;
            }
            obrona++;
            punkty--;
            // Each defence point adds 1 to every faction's defence on every unit type.
            for (int i = 0; i < mojGracz.typy.typyJednostek.Length; i++)
            {
                for (int j = 0; j < mojGracz.typy.typyJednostek[i].obrona.Length; j++)
                {
                    mojGracz.typy.typyJednostek[i].obrona[j]++;
                }
            }
        }
    }

    public void przyciskZarzadzanie()
    {
        if (mojGracz.numerGracza == mojGracz.manadzerTury.aktualnyGracz)
        {
            if (mojGracz.movMan.aktualnaArmia.isMoving)
            {
                mojGracz.movMan.aktualnaArmia.transform.position = mojGracz.movMan.pozycjaPoczatkowa;
                mojGracz.movMan.aktualnaArmia.movementPoints += mojGracz.movMan.punktyNaPodroz;
                mojGracz.movMan.aktualnaArmia.isMoving = false;
                mojGracz.movMan.zniszczenie = true;
            }
            zarzadzanie++;
            punkty--;
        }
    }
    public void przyciskInteligencja()
    {
        if (mojGracz.numerGracza == mojGracz.manadzerTury.aktualnyGracz)
        {
            if (mojGracz.movMan.aktualnaArmia.isMoving)
            {
                mojGracz.movMan.aktualnaArmia.transform.position = mojGracz.movMan.pozycjaPoczatkowa;
                mojGracz.movMan.aktualnaArmia.movementPoints += mojGracz.movMan.punktyNaPodroz;
                mojGracz.movMan.aktualnaArmia.isMoving = false;
                mojGracz.movMan.zniszczenie = true;
            }
            inteligencja++;
            punkty--;
            // Each intelligence point adds 0.075 to the XP multiplier. For example, two points
            // take it from 1.0 to 1.15.
            mnoznikDoswiadczenia += 0.075f;
            // For the "Mroczni" faction with wiedzaToPotega at 1, each intelligence point also
            // adds 3 to wartoscDuszy.
            if (mojGracz.frakcja == "Mroczni" && mojGracz.drzewka.mroczniDrzewo[mojGracz.numerGracza].wiedzaToPotega == 1)
            {
                mojGracz.drzewka.mroczniDrzewo[mojGracz.numerGracza].wartoscDuszy += 3;
            }
        }
    }

    public void xpGain(float liczba)
    {
        // The product is truncated. For example, 1.15 × 50 = 57.5 gives 57 XP.
        int xp = (int)((mnoznikDoswiadczenia) * liczba);
        doswiadczenie += xp;
    }
}
