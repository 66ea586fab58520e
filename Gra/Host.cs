// The host's commands (shared/DESIGN.md, "The host"): each is followed by one frame of the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Gra
{
    /// <summary>
    /// Start must run before any Wykonaj call, since Kontrolka finds controls only among the
    /// objects that exist, and before scene 0 is loaded every lookup fails with "nie widać".
    /// </summary>
    public static class Host
    {
        /// <summary>Registers the scenes and loads scene 0, as the player does at its start.</summary>
        public static void Start()
        {
            Sceny.Zarejestruj();
            Silnik.ZaladujTeraz(0);
            Silnik.Klatka();
        }

        /// <summary>
        /// Takes a comma or a point as the decimal mark and parses with the invariant culture, so
        /// "2,5" and "2.5" both give 2.5 on any machine; a malformed number throws FormatException,
        /// which Wykonaj reports as a bad command.
        /// </summary>
        static float Liczba(string s) => float.Parse(s.Replace(',', '.'), CultureInfo.InvariantCulture);

        static void Trzymaj(IEnumerable<string> klawisze)
        {
            // Each name must match a KeyCode member exactly, including its case; an unknown name
            // throws ArgumentException, which Wykonaj also reports as a bad command.
            foreach (var k in klawisze) Input.Wcisnij(Enum.Parse<KeyCode>(k));
        }

        static T Kontrolka<T>(string nazwa) where T : Component
        {
            // The name must match exactly; if several controls share it, whichever
            // FindObjectsOfType lists first is used.
            var k = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == nazwa);
            // The catch in Wykonaj checks for this message prefix and passes the message through
            // unchanged.
            if (k == null) throw new ArgumentException("nie widać: " + nazwa);
            return k;
        }

        /// <summary>Runs one command line and returns what it prints.</summary>
        public static string Wykonaj(string linia)
        {
            // The first split keeps at most three parts, so text typed after "wpisz" keeps its
            // spaces: "wpisz Imie Jan Kowal" gives czesci[2] = "Jan Kowal". The second split
            // separates every word, for the key lists of "mysz" and "klawisz".
            var czesci = linia.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var slowa = linia.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank or whitespace-only line returns at once and runs no frame.
            if (czesci.Length == 0) return "";
            // Only "klatki N" changes this: "klatki 10" runs ten frames and "klatki 0" runs none.
            int klatki = 1;
            try
            {
                switch (czesci[0])
                {
                    case "klik":
                        var przycisk = Kontrolka<Button>(czesci[1]);
                        // Every early return, here and in the ekran, koniec, unknown and error
                        // cases, skips the frame loop.
                        if (!przycisk.Dostepny) return "nieaktywny: " + czesci[1] + "\n";
                        Silnik.Bezpiecznie(przycisk.onClick.Invoke, przycisk.name + ".onClick");
                        break;
                    case "mysz": // the keys after the point are held with the click (e.g. LeftShift)
                        // "mysz 3,5 2 LeftShift" clicks at (3.5, 2), then holds LeftShift.
                        Silnik.Kliknij(Liczba(slowa[1]), Liczba(slowa[2]));
                        Trzymaj(slowa.Skip(3));
                        break;
                    case "nad": Silnik.Najedz(Liczba(czesci[1]), Liczba(czesci[2])); break;
                    case "klawisz": Trzymaj(slowa.Skip(1)); break;
                    // Without a third part the field is set to an empty string.
                    case "wpisz": Kontrolka<InputField>(czesci[1]).text = czesci.Length > 2 ? czesci[2] : ""; break;
                    case "suwak": Kontrolka<Slider>(czesci[1]).value = Liczba(czesci[2]); break;
                    case "wybierz": Kontrolka<Dropdown>(czesci[1]).value = int.Parse(czesci[2]); break;
                    case "przelacz": var t = Kontrolka<Toggle>(czesci[1]); t.isOn = !t.isOn; break;
                    case "klatki": klatki = int.Parse(czesci[1]); break;
                    // Returns the screen's description at once, so no frame runs for this command.
                    case "ekran": return Ekran();
                    // Main's loop checks zakonczono and stops reading input.
                    case "koniec": Silnik.zakonczono = true; return "";
                    default: return "nieznane polecenie: " + czesci[0] + "\n";
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                // A missing argument (IndexOutOfRangeException), a bad number or a bad key name
                // gives "złe polecenie" with the whole line; a failed lookup keeps its own
                // message.
                return (e.Message.StartsWith("nie widać") ? e.Message : "złe polecenie: " + linia) + "\n";
            }
            // The loop stops early if a frame sets zakonczono.
            for (int i = 0; i < klatki && !Silnik.zakonczono; i++) Silnik.Klatka();
            return "";
        }

        /// <summary>
        /// Prints at most two decimals with a point: 3.456 gives "3.46" and 2.0 gives "2".
        /// </summary>
        static void Pozycja(StringBuilder sb, Vector3 p) =>
            sb.Append(" @ ").Append(p.x.ToString("0.##", CultureInfo.InvariantCulture)).Append(' ').Append(p.y.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');

        /// <summary>What the screen shows: the active texts, the buttons that can be clicked, the named map objects.</summary>
        public static string Ekran()
        {
            var sb = new StringBuilder();
            // Texts appear only when enabled and non-empty, whereas sliders, toggles, dropdowns
            // and input fields below are always listed.
            foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>())
                if (t.enabled && t.text.Length > 0) sb.Append(t.name).Append(": ").Append(t.text).Append('\n');
            foreach (var t in UnityEngine.Object.FindObjectsOfType<TMP_Text>())
                if (t.enabled && t.text.Length > 0) sb.Append(t.name).Append(": ").Append(t.text).Append('\n');
            foreach (var s in UnityEngine.Object.FindObjectsOfType<Slider>()) sb.Append(s.name).Append(" = ").Append(s.value.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
            foreach (var t in UnityEngine.Object.FindObjectsOfType<Toggle>()) sb.Append(t.name).Append(t.isOn ? " [x]\n" : " [ ]\n");
            foreach (var d in UnityEngine.Object.FindObjectsOfType<Dropdown>()) sb.Append(d.name).Append(" = ").Append(d.value).Append('\n');
            foreach (var p in UnityEngine.Object.FindObjectsOfType<InputField>()) sb.Append(p.name).Append(" = \"").Append(p.text).Append("\"\n");
            var przyciski = UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.Dostepny).Select(b => b.name).ToArray();
            if (przyciski.Length > 0) sb.Append("przyciski: ").Append(string.Join(", ", przyciski)).Append('\n');
            var muzyka = UnityEngine.Object.FindObjectOfType<MusicManadzer>();
            // The music line appears only while the current track is playing.
            if (muzyka != null && muzyka.muzyka[muzyka.utwor].isPlaying)
                sb.Append("muzyka: playlista ").Append(muzyka.utwor).Append(", głośność ").Append(muzyka.mnoznikGlosnosci.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
            var kamera = Camera.main;
            // A scene without map objects prints no camera line.
            if (kamera != null && Sceny.ObiektyMapy().Any())
                sb.Append("kamera @ ").Append(kamera.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture)).Append(' ')
                  .Append(kamera.transform.position.y.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
            foreach (var o in Sceny.ObiektyMapy()) Pozycja(sb.Append(o.name), o.transform.position);
            // in a battle: every living unit of both sides, its type, count and life, the acting one marked
            var w = UnityEngine.Object.FindObjectOfType<ManadzerWalki>();
            // Units only while a battle runs; units with poziomJednostki 0 are skipped, and each
            // line reads parent.name type xCount (hp hp), with * on the acting unit.
            if (w != null && w.walka)
                foreach (var o in w.armiaAtakujaca.Concat(w.armiaBroniaca).Where(o => o.poziomJednostki > 0))
                    Pozycja(sb.Append(o.transform.parent.name).Append('.').Append(o.name).Append(' ').Append(o.typ.nazwa[o.frakcja]).Append(" x").Append(o.liczebność)
                              .Append(" (").Append(o.zycko).Append(" hp)").Append(o == w.obecnaJednostka ? " *" : ""), o.transform.position);
            return sb.ToString();
        }
    }
}
