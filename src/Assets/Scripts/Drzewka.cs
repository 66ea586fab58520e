/*
 * Shows the skill-tree button and panel that match the current player's faction, and tints an
 * indicator while that player has unspent points. Every frame Update reads the turn manager's
 * current player, keeps only that faction's button visible and recolours niewydane from the
 * matching tree's punkty. Each of the three button handlers first cancels any army move in
 * progress and then opens or closes its panel together with the shared xpLiczba counter. lvlup
 * grants points, and ustawienieFrakcji forces the button choice outright.
 */
using UnityEngine;
using UnityEngine.Audio;
using TMPro;
using UnityEngine.UI;
using Random=System.Random;
using UnityEngine.Events;

public class Drzewka : MonoBehaviour
{
    public Button ludzie, mroczni, las;
    public GameObject PanelLudzie, PanelMroczni, PanelLas;
    /// <summary>
    /// Supplies the player list, the current player index, the player count and the movement
    /// manager that all methods here read.
    /// </summary>
    public TurnAndGame manadzerTury;
    /// <summary>
    /// The three tree arrays are indexed by player number, so each needs at least liczbaGraczy
    /// entries or the loops below go out of range.
    /// </summary>
    public DrzewkoLudzi[] ludzieDrzewo;
    public DrzewkoMroczni[] mroczniDrzewo;
    public DrzewkoLas[] lasDrzewo;
    public Image niewydane;

    void Start()
    {
        ludzie.onClick.AddListener(przyciskLudzi);
        mroczni.onClick.AddListener(przyciskMroczni);
        las.onClick.AddListener(przyciskLas);
        PanelLudzie.gameObject.SetActive(false);
        PanelMroczni.gameObject.SetActive(false);
        PanelLas.gameObject.SetActive(false);
    }
    private void Update()
    {
        // Every twelfth frame each tree entry is stamped with its own array index as its player
        // number, so numerGracza follows position in the arrays.
        if(Time.frameCount%12==0)
        {
            for(int i = 0; i < manadzerTury.liczbaGraczy; i++)
            {
                ludzieDrzewo[i].numerGracza = i;
                mroczniDrzewo[i].numerGracza = i;
                lasDrzewo[i].numerGracza = i;
            }
        }
        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
        {
            // The swap runs only while another faction's button is visible; if all three buttons
            // are hidden, nothing here turns one back on, which ustawienieFrakcji does instead.
            if(mroczni.gameObject.activeSelf || las.gameObject.activeSelf)
            {
                ludzie.gameObject.SetActive(true);
                mroczni.gameObject.SetActive(false);
                las.gameObject.SetActive(false);
            }
        }

        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Mroczni")
        {
            if(ludzie.gameObject.activeSelf || las.gameObject.activeSelf)
            {
                for (int i = 0; i < manadzerTury.liczbaGraczy; i++)
                {
                    mroczni.gameObject.SetActive(true);
                    ludzie.gameObject.SetActive(false);
                    las.gameObject.SetActive(false);
                }
            }
        }

        if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Las")
        {
            if (ludzie.gameObject.activeSelf || mroczni.gameObject.activeSelf)
            {
                for (int i = 0; i < manadzerTury.liczbaGraczy; i++)
                {
                    las.gameObject.SetActive(true);
                    mroczni.gameObject.SetActive(false);
                    ludzie.gameObject.SetActive(false);
                }
            }
        }

        // sprawdzanieFrakcji result 0 reads ludzieDrzewo, 1 reads mroczniDrzewo, 2 reads
        // lasDrzewo; any other value leaves the colour as it was.
        if(manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji() == 0)
        {
            if(ludzieDrzewo[manadzerTury.aktualnyGracz].punkty>0)
            {
                // Any positive punkty, e.g. 1 after lvlup, gives the red-channel-only colour; zero
                // or less gives the colour with all three channels equal.
                niewydane.color = new Color(255, 0, 0);
            }
            else
            {
                niewydane.color = new Color(255, 255, 255);
            }
        }

        else if(manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji() == 1)
        {
            if(mroczniDrzewo[manadzerTury.aktualnyGracz].punkty>0)
            {
                niewydane.color = new Color(255, 0, 0);
            }
            else
            {
                niewydane.color = new Color(255, 255, 255);
            }
        }

        else if(manadzerTury.gracze[manadzerTury.aktualnyGracz].sprawdzanieFrakcji() == 2)
        {
            if(lasDrzewo[manadzerTury.aktualnyGracz].punkty>0)
            {
                niewydane.color = new Color(255, 0, 0);
            }
            else
            {
                niewydane.color = new Color(255, 255, 255);
            }
        }

    }

    /// <summary>
    /// Toggles the Ludzie panel and the xpLiczba counter together, so both are visible or hidden as
    /// a pair.
    /// </summary>
    public void przyciskLudzi()
    {
        // A move in progress is undone first: the army returns to its start position, its
        // movementPoints get punktyNaPodroz back and zniszczenie is raised for the movement
        // manager.
        if(manadzerTury.movMan.aktualnaArmia.isMoving)
        {
            manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
            manadzerTury.movMan.aktualnaArmia.movementPoints += manadzerTury.movMan.punktyNaPodroz;
            manadzerTury.movMan.aktualnaArmia.isMoving = false;
            manadzerTury.movMan.zniszczenie = true;
        }

        if (PanelLudzie.activeSelf)
        {
            PanelLudzie.gameObject.SetActive(false);
            manadzerTury.xpLiczba.gameObject.SetActive(false);
            // Closing hides the info panel of entry 0 only, whichever player is current.
            ludzieDrzewo[0].info.SetActive(false);
        }
        else
        {
            // Opening is refused while interfejsOn is true; closing is always allowed.
            if (manadzerTury.movMan.interfejsOn == false)
            {
                PanelLudzie.gameObject.SetActive(true);
                manadzerTury.xpLiczba.gameObject.SetActive(true);
            }
        }

        // For any player outside the Mroczni faction, the poswiecenie control of that player's
        // Mroczni tree is hidden every time this button is pressed.
        if(manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja != "Mroczni")
        {
            mroczniDrzewo[manadzerTury.aktualnyGracz].poswiecenie.gameObject.SetActive(false);
        }
        // Called on every press, whether the panel was opened, closed or left shut.
        manadzerTury.movMan.ujawnienieInterfejsów();

    }

    /// <summary>
    /// Same cancel-then-toggle sequence as przyciskLudzi, for the Mroczni panel, without the
    /// poswiecenie step.
    /// </summary>
    public void przyciskMroczni()
    {
        if(manadzerTury.movMan.aktualnaArmia.isMoving)
        {
            manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
            manadzerTury.movMan.aktualnaArmia.movementPoints += manadzerTury.movMan.punktyNaPodroz;
            manadzerTury.movMan.aktualnaArmia.isMoving = false;
            manadzerTury.movMan.zniszczenie = true;
        }

        if (PanelMroczni.activeSelf)
        {
            PanelMroczni.gameObject.SetActive(false);
            manadzerTury.xpLiczba.gameObject.SetActive(false);
            mroczniDrzewo[0].info.SetActive(false);
        }
        else
        {
            if (manadzerTury.movMan.interfejsOn == false)
            {
                PanelMroczni.gameObject.SetActive(true);
                manadzerTury.xpLiczba.gameObject.SetActive(true);
            }
        }
        manadzerTury.movMan.ujawnienieInterfejsów();
    }

    /// <summary>
    /// Same cancel-then-toggle sequence as przyciskLudzi, for the Las panel.
    /// </summary>
    public void przyciskLas()
    {
        if (manadzerTury.movMan.aktualnaArmia.isMoving)
        {
            manadzerTury.movMan.aktualnaArmia.transform.position = manadzerTury.movMan.pozycjaPoczatkowa;
            manadzerTury.movMan.aktualnaArmia.movementPoints += manadzerTury.movMan.punktyNaPodroz;
            manadzerTury.movMan.aktualnaArmia.isMoving = false;
            manadzerTury.movMan.zniszczenie = true;
        }

        if (PanelLas.activeSelf)
        {
            PanelLas.gameObject.SetActive(false);
            manadzerTury.xpLiczba.gameObject.SetActive(false);
            lasDrzewo[0].info.SetActive(false);
        }
        else
        {
            if (manadzerTury.movMan.interfejsOn == false)
            {
                PanelLas.gameObject.SetActive(true);
                manadzerTury.xpLiczba.gameObject.SetActive(true);
            }

        }
        manadzerTury.movMan.ujawnienieInterfejsów();
    }

    /// <summary>
    /// Unlike Update, this turns on the current faction's button even when all three are hidden.
    /// Any frakcja other than "Ludzie" or "Mroczni" falls into the last branch and shows the Las
    /// button.
    /// </summary>
    public void ustawienieFrakcji()
    {
        if(manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Ludzie")
        {
            if(mroczni.gameObject.activeSelf)
            {
                mroczni.gameObject.SetActive(false);
            }
            if (las.gameObject.activeSelf) 
            {
                las.gameObject.SetActive(false);
            }
            if(ludzie.gameObject.activeSelf==false)
            {
                ludzie.gameObject.SetActive(true);
            }
        }
        else if (manadzerTury.gracze[manadzerTury.aktualnyGracz].frakcja == "Mroczni")
        {
            if(mroczni.gameObject.activeSelf == false)
            {
                mroczni.gameObject.SetActive(true);
            }
            if(las.gameObject.activeSelf) 
            {
                las.gameObject.SetActive(false);
            }
            if (ludzie.gameObject.activeSelf)
            {
                ludzie.gameObject.SetActive(false);
            }
        }
        else
        {
            if (mroczni.gameObject.activeSelf)
            {
                mroczni.gameObject.SetActive(false);
            }
            if(las.gameObject.activeSelf==false)
            {
                las.gameObject.SetActive(true);
            }
            if (ludzie.gameObject.activeSelf) 
            {
                ludzie.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Only the current player gains points, one in each of the three trees at once. For example,
    /// with aktualnyGracz 1, entries 1 of ludzieDrzewo, mroczniDrzewo and lasDrzewo each rise by
    /// one, and Update then shows the unspent-points tint.
    /// </summary>
    public void lvlup()
    {
        for(int i = 0; i < manadzerTury.liczbaGraczy; i++)
        {
            if(i == manadzerTury.aktualnyGracz)
            {
                ludzieDrzewo[i].punkty += 1;
                mroczniDrzewo[i].punkty += 1;
                lasDrzewo[i].punkty += 1;
            }
        }
    }
}
