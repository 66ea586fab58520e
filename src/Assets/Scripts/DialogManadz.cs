/*
 * Plays a Dialog line by line as typed text in one of four speech bubbles and drives it with the
 * Space key. Update is the whole state machine. Typing runs only while aktualnyDialog.wyswietlanie
 * and this component's own wyswietlanie are both true. A Space press on a paused dialog sets both,
 * so the next line starts typing on the following frame. Space during typing shows the whole line
 * at once, and Space after the last line marks the dialog kabooom, so wysadz destroys it on the
 * next frame. A dialog starts when aktualnyDialog is assigned; this class only ever clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogManadz : MonoBehaviour
{
    /// <summary>
    /// The current line's lewy and duzy flags choose among these four bubbles: L objects when lewy
    /// is true and P when false, duzy objects when duzy is true and maly when false.
    /// </summary>
    public GameObject LmalyDymek;
    public GameObject LduzyDymek;

    public Text LmalyText;
    public Text LduzyText;
    public Text LmalyImie;
    public Text LduzyImie;

    public GameObject PmalyDymek;
    public GameObject PduzyDymek;

    public Text PmalyText;
    public Text PduzyText;
    public Text PmalyImie;
    public Text PduzyImie;

    public Dialog aktualnyDialog = null;

    /// <summary>
    /// Characters of the line being typed. It must already hold the current line when a dialog
    /// starts, because this class reloads it only after advancing obecnaLinia.
    /// </summary>
    public char[] obecnyText;
    /// <summary>
    /// Frame divisor for typing: a character is added only on frames where Time.frameCount %
    /// licznik is 0, so the value 2 set in Start types one character every second frame. It must
    /// not be 0.
    /// </summary>
    public int licznik;
    /// <summary>
    /// Index of the next character of obecnyText to reveal; at 0 the bubble's text is cleared
    /// before the first character is added.
    /// </summary>
    public int III;

    public bool wyswietlanie = false;
    public bool not;

    public MovementManager movman;
    public KameraControl camera;

    public GameObject notice;
    public float interwał;
    public bool tik;
    private float licznikMigania;

    // Start is called before the first frame update
    void Start()
    {
        licznik = 2;
        III = 0;
        
        LmalyText.text = "";
        LduzyText.text = "";
        LduzyImie.text = "";
        LmalyImie.text = "";

        PmalyText.text = "";
        PduzyText.text = "";
        PmalyImie.text = "";
        PduzyImie.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (!camera)
        {
            camera = FindObjectOfType<KameraControl>();
        }

        // With no dialog, every bubble and the notice are hidden each frame. This is how a
        // finished dialog's bubbles disappear.
        if(!aktualnyDialog)
        {
            LmalyDymek.gameObject.SetActive(false);
            LduzyDymek.gameObject.SetActive(false);
            PduzyDymek.gameObject.SetActive(false);
            PmalyDymek.gameObject.SetActive(false);
            notice.gameObject.SetActive(false);
            not = false;
        }

        if(aktualnyDialog)
        {
            // Destroy is deferred to the end of the frame, so the rest of this frame still runs on
            // the dialog. From the next frame the destroyed object tests as null, and the branch
            // above hides everything.
            if (aktualnyDialog.kabooom)
            {
                wysadz();
            }

            notice.gameObject.SetActive(true);
            
            // Blinks the notice: when the countdown runs out, the color toggles through tik and
            // the timer restarts. With interwał 0.5 the color flips about every half second.
            if(licznikMigania <= 0)
            {
                if(!tik)
                {
                    notice.gameObject.GetComponent<Text>().color = new Color(1, 0, 140f / 255f);
                    tik = true;
                }
                else
                {
                    notice.gameObject.GetComponent<Text>().color = new Color(0, 0, 0);
                    tik = false;
                }

                licznikMigania = interwał;
            }
            else
            {
                licznikMigania -= Time.deltaTime;
            }

            // Once every line is consumed and III has reached the end of the text, both flags are
            // cleared so no typing branch runs.
            if(aktualnyDialog.obecnaLinia == aktualnyDialog.dlugosc && III == obecnyText.Length)
            {
                aktualnyDialog.wyswietlanie = false;
                wyswietlanie = false;
            }

            if (aktualnyDialog.wyswietlanie && wyswietlanie)
            {
                not = true;
                // Reaching typing with no lines left drops the reference without destroying the
                // dialog. The return skips the Space handling for this frame.
                if (aktualnyDialog.obecnaLinia == aktualnyDialog.dlugosc)
                {
                    aktualnyDialog.wyswietlanie = false;
                    wyswietlanie = false;
                    aktualnyDialog = null;
                    return;
                }
                // The four branches cover every combination of lewy and duzy, so exactly one runs;
                // they differ only in which bubble they use. lewy, duzy, imie and calyDialog each
                // need an entry for every index below dlugosc.
                if (aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                {
                    LduzyImie.text = aktualnyDialog.imie[aktualnyDialog.obecnaLinia];

                    LduzyDymek.gameObject.SetActive(true);

                    // Each qualifying frame either appends one character or, once all are shown,
                    // finishes the line. A 5-character line with licznik 2 therefore takes six
                    // ticks, about 12 frames.
                    if (Time.frameCount % licznik == 0)
                    {
                        if (III != obecnyText.Length)
                        {
                            if (III == 0)
                            {
                                LduzyText.text = "";
                            }
                            LduzyText.text += obecnyText[III];
                            III++;
                        }
                        else if (III == obecnyText.Length)
                        {
                            // Finishing a line resets the index and loads the next line's
                            // characters only if one exists. It also clears both flags, so typing
                            // pauses until the next Space while the full text stays visible.
                            III = 0;
                            aktualnyDialog.obecnaLinia++;
                            if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                            {
                                obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                            }
                            aktualnyDialog.wyswietlanie = false;
                            wyswietlanie = false;
                            // Unless the dialog's pan flag is set, finishing a line clears the
                            // camera's blokadaRuchu.
                            if (!aktualnyDialog.pan)
                            {
                                camera.blokadaRuchu = false;
                            }
                        }
                    }
                }
                else if (aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && !aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                {
                    LmalyImie.text = aktualnyDialog.imie[aktualnyDialog.obecnaLinia];

                    LmalyDymek.gameObject.SetActive(true);

                    if (Time.frameCount % licznik == 0)
                    {
                        if (III != obecnyText.Length)
                        {
                            if (III == 0)
                            {
                                LmalyText.text = "";
                            }
                            LmalyText.text += obecnyText[III];
                            III++;
                        }
                        else if (III == obecnyText.Length)
                        {
                            III = 0;
                            aktualnyDialog.obecnaLinia++;
                            if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                            {
                                obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                            }
                            aktualnyDialog.wyswietlanie = false;
                            wyswietlanie = false;
                            if (!aktualnyDialog.pan)
                            {
                                camera.blokadaRuchu = false;
                            }
                        }
                    }
                }
                else if (!aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && !aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                {
                    PmalyImie.text = aktualnyDialog.imie[aktualnyDialog.obecnaLinia];

                    PmalyDymek.gameObject.SetActive(true);

                    if (Time.frameCount % licznik == 0)
                    {
                        if (III != obecnyText.Length)
                        {
                            if (III == 0)
                            {
                                PmalyText.text = "";
                            }
                            PmalyText.text += obecnyText[III];
                            III++;
                        }
                        else if (III == obecnyText.Length)
                        {
                            III = 0;
                            aktualnyDialog.obecnaLinia++;
                            if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                            {
                                obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                            }
                            aktualnyDialog.wyswietlanie = false;
                            wyswietlanie = false;
                            if (!aktualnyDialog.pan)
                            {
                                camera.blokadaRuchu = false;
                            }
                        }
                    }
                }
                else if (!aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                {
                    PduzyImie.text = aktualnyDialog.imie[aktualnyDialog.obecnaLinia];

                    PduzyDymek.gameObject.SetActive(true);

                    if (Time.frameCount % licznik == 0)
                    {
                        if (III != obecnyText.Length)
                        {
                            if (III == 0)
                            {
                                PduzyText.text = "";
                            }
                            PduzyText.text += obecnyText[III];
                            III++;
                        }
                        else if (III == obecnyText.Length)
                        {
                            III = 0;
                            aktualnyDialog.obecnaLinia++;
                            if (aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                            {
                                obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                            }
                            wyswietlanie = false;
                            aktualnyDialog.wyswietlanie = false;
                            if (!aktualnyDialog.pan)
                            {
                                camera.blokadaRuchu = false;
                            }
                        }
                    }
                }
            }
            else if (!aktualnyDialog.wyswietlanie && Input.GetKeyDown(KeyCode.Space) && aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
            {
                aktualnyDialog.wyswietlanie = true;
            }

            
            // Space handling, in order: after the last line it closes the dialog, while typing it
            // skips to the full line, and otherwise it starts the next line.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if(aktualnyDialog.dlugosc == aktualnyDialog.obecnaLinia)
                {
                    // The return avoids indexing the line arrays at obecnaLinia == dlugosc.
                    aktualnyDialog.kabooom = true;
                    not = false;
                    aktualnyDialog.wylaczBlokade();
                    return;
                }

                // The skip writes the whole line into the same bubble the typing branches would
                // pick, then advances. It leaves aktualnyDialog.wyswietlanie true, so the next
                // Space goes straight to the start branch below.
                if (wyswietlanie)
                {
                    if (aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                    {
                        LduzyText.text = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia];
                    }
                    else if (!aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                    {
                        PduzyText.text = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia];
                    }
                    else if (aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && !aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                    {
                        LmalyText.text = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia];
                    }
                    else if (!aktualnyDialog.lewy[aktualnyDialog.obecnaLinia] && !aktualnyDialog.duzy[aktualnyDialog.obecnaLinia])
                    {
                        PmalyText.text = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia];
                    }

                    
                    III = 0;
                    aktualnyDialog.obecnaLinia++;
                    wyswietlanie = false;
                    if(aktualnyDialog.obecnaLinia < aktualnyDialog.dlugosc)
                    {
                        obecnyText = aktualnyDialog.calyDialog[aktualnyDialog.obecnaLinia].ToCharArray();
                    }
                }
                else
                {
                    wyswietlanie = true;
                    // Hides both bubbles on the new line's side so the previous text there
                    // vanishes before typing. The other side's bubble stays visible.
                    if (aktualnyDialog.lewy[aktualnyDialog.obecnaLinia])
                    {
                        LduzyDymek.gameObject.SetActive(false);
                        LmalyDymek.gameObject.SetActive(false);
                    }
                    else
                    {
                        PduzyDymek.gameObject.SetActive(false);
                        PmalyDymek.gameObject.SetActive(false);
                    }
                    movman.ujawnienieInterfejsów();
                    
                }
            }
        }
    }

    /// <summary>
    /// Calls the dialog's wylaczBlokade, then destroys its GameObject; aktualnyDialog reads as null
    /// from the next frame.
    /// </summary>
    public void wysadz()
    {
        aktualnyDialog.wylaczBlokade();
        Destroy(aktualnyDialog.gameObject);
    }
}
