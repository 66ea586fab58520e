using System.Linq;
using UnityEngine;

namespace Gra.Tests
{
    /// <summary>Plays through the host the way a player does: commands typed in, the screen read back.</summary>
    static class Rozgrywka
    {
        /// <summary>
        /// Returns the output of every command joined in order, so a test can assert directly on
        /// what an "ekran" command prints.
        /// </summary>
        public static string Wykonaj(params string[] polecenia) => string.Concat(polecenia.Select(Host.Wykonaj));

        /// <summary>
        /// The data folder and the seed are both set before Host.Start, so the start already sees
        /// them. Every test shares the same temp folder.
        /// </summary>
        public static void Uruchom(int ziarno = 1)
        {
            System.Environment.SetEnvironmentVariable("GRA_DANE", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gra-testy"));
            // Seeding before the start makes every random roll repeat for the same seed.
            UnityEngine.Random.InitState(ziarno);
            Host.Start();
        }

        /// <summary>A training picked in the menu and loaded, before Rozpoczecie's go.</summary>
        public static void Trening(int n, int ziarno = 1)
        {
            Uruchom(ziarno);
            // The two closing frames let the loaded map run before anything is read. Rozpoczecie's
            // go is left to the test.
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.trening", "klik EkranStartowy.misjeTreningowe[" + n + "]", "klik EkranStartowy.przyciskGo", "klatki 2");
        }

        /// <summary>The duel picked in the menu and loaded, before Rozpoczecie's go.</summary>
        public static void Pojedynek(int ziarno = 1)
        {
            Uruchom(ziarno);
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.pojedynkek", "klik EkranStartowy.pojedynek[0]", "klik EkranStartowy.goPojedynek", "klatki 2");
        }

        /// <summary>A story chapter chosen in the story menu, started, its first turn confirmed.</summary>
        public static void Rozdzial(int n)
        {
            Uruchom();
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.opowiesc", "klik EkranStartowy.rozdziały[" + n + "]", "klik EkranStartowy.goOpowiesc", "klatki 2",
                    "klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 30");
        }

        /// <summary>A chapter with no button (5: VI, 6: VII, 7: VIII): the chapter before it is won (set up) and the story loaded from the menu.</summary>
        public static void KolejnyRozdzial(int n)
        {
            // Only n of 5 or more is valid. A lower n never reaches the Rozdzial(4) base case and
            // recurses without end.
            if (n == 5) Rozdzial(4); else KolejnyRozdzial(n - 1);
            Tura.wygrałes();
            // The host starts afresh after the win. The chapter is then reached only through the
            // story's load button, never a chapter button.
            Uruchom();
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.opowiesc", "klik SavingOpowiesc.wczytaj", "klatki 3",
                    "klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 30");
        }

        /// <summary>A two-line talk typed out and closed with Space; its first half closes a one-line talk.</summary>
        public static readonly string[] DoKonca = { "klawisz Space", "klatki 2", "klawisz Space", "klatki 80", "klawisz Space", "klatki 2", "klawisz Space", "klatki 5" };
        /// <summary>
        /// The first four steps: Space, 2 frames, Space, 80 frames.
        /// </summary>
        public static readonly string[] JednaLinia = DoKonca.Take(4).ToArray();

        /// <summary>The turn ended and the next one confirmed.</summary>
        public static readonly string[] NowaTura = { "klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 5" };

        /// <summary>Go, the intro closed and the first turn confirmed; the starting army has walked into the capital.</summary>
        public static void PierwszaTura() =>
            Wykonaj("klik Rozpoczecie.go", "klatki 3", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 60");

        /// <summary>Opens the faction's tree, learns the skills given by number and closes the tree.</summary>
        public static void Naucz(string frakcja, string drzewo, params int[] umiejetnosci)
        {
            Wykonaj("klik Drzewka." + frakcja);
            foreach (var u in umiejetnosci) Wykonaj("klik " + drzewo + ".umiejetnosci[" + u + "]", "klatki 1", "klik " + drzewo + ".potwierdzenie");
            Wykonaj("klik Drzewka." + frakcja);
        }

        /// <summary>Player 0's first army made of Las units of tiers 1-3, as many of each as given, and nothing else.</summary>
        public static OddziałJednostek[] ArmiaLasu(params int[] liczebnosci)
        {
            var j = Tura.gracze[0].armieGracza[0].jednostki;
            // Slots past the given counts are emptied (tier 0, count 0), and every slot gets
            // faction 2. For example, (5, 4, 3) gives tiers 1, 2 and 3 with 5, 4 and 3 units, and
            // the rest empty.
            for (int i = 0; i < j.Length; i++) (j[i].poziomJednostki, j[i].liczebność, j[i].frakcja) = i < liczebnosci.Length ? (i + 1, liczebnosci[i], 2) : (0, 0, 2);
            return j;
        }

        /// <summary>The click on a world point.</summary>
        public static string Mysz(Vector3 p) =>
            "mysz " + p.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + p.y.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>Plays the player's units as a player would, until the battle ends or KONIEC holds: each attacks an enemy
        /// in its range, else moves to the free highlighted cell nearest to its nearest enemy; the neutral side plays itself.</summary>
        public static void Walcz(System.Func<bool> koniec = null, int klatek = 6000)
        {
            var w = Object.FindObjectOfType<ManadzerWalki>();
            // klatek counts loop steps, not frames. A step runs one frame when waiting and about
            // 42 when acting. KONIEC is checked before every step.
            for (int k = 0; k < klatek && w.walka && !(koniec?.Invoke() ?? false); k++)
            {
                var o = w.obecnaJednostka;
                // Units numbered below 5 are attackers, so their enemies are the defenders. Stacks
                // at tier 0 are not targets.
                var wrogowie = o == null ? new OddziałJednostek[0] : (o.numerWWalce < 5 ? w.armiaBroniaca : w.armiaAtakujaca).Where(e => e.poziomJednostki > 0).ToArray();
                // The player waits a frame while the neutral side acts, while a move plays out, or
                // while the current stack is empty.
                if (o.AIkontrolled || o.poziomJednostki == 0 || w.poruszanie || wrogowie.Length == 0) { Wykonaj("klatki 1"); continue; }
                // Enemies in range come first, then the nearest one.
                var cel = wrogowie.OrderBy(e => o.zasieg.numeryCeli.Contains(e.numerWWalce) ? 0 : 1).ThenBy(e => Vector3.Distance(e.transform.position, o.transform.position)).First();
                var kratka = Object.FindObjectsOfType<KratkaWalki>().Where(c => c.wZasiegu && c.statusKratki == "Pusta")
                    .OrderBy(c => Vector3.Distance(c.transform.position, cel.transform.position)).FirstOrDefault();
                // The phase is read before the click, because the click can change it.
                bool atak = w.fazaAtaku;
                Wykonaj(atak ? Mysz(cel.transform.position) : kratka ? Mysz(kratka.transform.position) : "klik ManadzerWalki.def", "klatki 40");
                // If the same unit is still current and idle, and the phase did not change or the
                // unit did not leave its start, the click did nothing. Without the defend click
                // the loop would retry it forever.
                if (w.walka && w.obecnaJednostka == o && !w.poruszanie && (atak ? w.fazaAtaku : o.transform.position == w.pozycjaStart))
                    Wykonaj("klik ManadzerWalki.def", "klatki 2"); // the click took nothing: defend instead
            }
        }

        public static TurnAndGame Tura => Object.FindObjectOfType<TurnAndGame>();
        public static string Ekran() => Host.Ekran();
    }
}
