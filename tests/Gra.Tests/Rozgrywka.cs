using System.Linq;
using UnityEngine;

namespace Gra.Tests
{
    /// <summary>Plays through the host the way a player does: commands typed in, the screen read back.</summary>
    static class Rozgrywka
    {
        public static string Wykonaj(params string[] polecenia) => string.Concat(polecenia.Select(Host.Wykonaj));

        public static void Uruchom(int ziarno = 1)
        {
            System.Environment.SetEnvironmentVariable("GRA_DANE", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gra-testy"));
            UnityEngine.Random.InitState(ziarno);
            Host.Start();
        }

        /// <summary>A training picked in the menu and loaded, before Rozpoczecie's go.</summary>
        public static void Trening(int n, int ziarno = 1)
        {
            Uruchom(ziarno);
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.trening", "klik EkranStartowy.misjeTreningowe[" + n + "]", "klik EkranStartowy.przyciskGo", "klatki 2");
        }

        /// <summary>The duel picked in the menu and loaded, before Rozpoczecie's go.</summary>
        public static void Pojedynek(int ziarno = 1)
        {
            Uruchom(ziarno);
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.pojedynkek", "klik EkranStartowy.pojedynek[0]", "klik EkranStartowy.goPojedynek", "klatki 2");
        }

        /// <summary>Go, the intro closed and the first turn confirmed; the starting army has walked into the capital.</summary>
        public static void PierwszaTura() =>
            Wykonaj("klik Rozpoczecie.go", "klatki 3", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 60");

        public static TurnAndGame Tura => Object.FindObjectOfType<TurnAndGame>();
        public static string Ekran() => Host.Ekran();
    }
}
