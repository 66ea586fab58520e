/*
 * Drives the start screen and the options menu entirely through text commands sent to Host, then
 * checks the screen listing, scene objects and Silnik flags. Wykonaj feeds commands one by one and
 * joins their replies, and Przyciski reads the clickable names off the "przyciski: " line of the
 * current screen. xUnit builds a fresh MenuTests for every test, so each test begins from
 * Host.Start and an empty hook list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Gra.Tests
{
    /// <summary>The main menu, driven through the host's commands.</summary>
    public class MenuTests
    {
        /// <summary>
        /// Collects every name passed to Silnik.brakSceny while the test runs; the mission-start
        /// test expects it to stay empty.
        /// </summary>
        readonly List<string> bezBudowniczego = new List<string>();

        public MenuTests()
        {
            // GRA_DANE is set to a gra-testy folder under the system temp path before the host
            // starts.
            System.Environment.SetEnvironmentVariable("GRA_DANE", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gra-testy"));
            Host.Start();
            // The lambda closes over this instance's list, so each test sees only the names
            // reported during its own run.
            Silnik.brakSceny = n => bezBudowniczego.Add(n);
        }

        /// <summary>
        /// string.Concat enumerates the lazy Select in order, so the commands run in the given
        /// order and their replies are joined; ending with "ekran" puts the screen text in the
        /// result.
        /// </summary>
        static string Wykonaj(params string[] polecenia) => string.Concat(polecenia.Select(Host.Wykonaj));
        /// <summary>
        /// Substring(11) drops the 11-character "przyciski: " prefix, so a line "przyciski: A.b,
        /// C.d" gives ["A.b", "C.d"]; First throws if no such line exists.
        /// </summary>
        static string[] Przyciski() => Host.Ekran().Split('\n').First(l => l.StartsWith("przyciski: ")).Substring(11).Split(", ");

        [Fact]
        public void WarstwyMenuOtwierajaListyIWracaja()
        {
            Assert.Contains("EkranStartowy.graj", Przyciski());
            Wykonaj("klik EkranStartowy.graj");
            Assert.DoesNotContain("EkranStartowy.graj", Przyciski());
            // Each tuple is the button that opens a list, one button of that list, and the button
            // that goes back.
            foreach (var (wejscie, lista, powrot) in new[] {
                ("trening", "misjeTreningowe[2]", "wrocTrening"), ("opowiesc", "rozdziały[4]", "wrocOpowiesc"), ("pojedynkek", "pojedynek[0]", "wrocPojedynek") })
            {
                Wykonaj("klik EkranStartowy." + wejscie);
                Assert.Contains("EkranStartowy." + lista, Przyciski());
                Assert.DoesNotContain("EkranStartowy." + wejscie, Przyciski());
                Wykonaj("klik EkranStartowy." + powrot);
                Assert.Contains("EkranStartowy." + wejscie, Przyciski());
            }
            Wykonaj("klik EkranStartowy.wrocGraj");
            Assert.Contains("EkranStartowy.graj", Przyciski());
        }

        [Fact]
        public void WybranaMisjaPokazujeNazweOpisICele()
        {
            // Mission index 1 has a single objective and no ranking entries, while index 0 shows a
            // speedrun ranking.
            var ekran = Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.trening", "klik EkranStartowy.misjeTreningowe[1]", "ekran");
            Assert.Contains("EkranStartowy.nazwaMisji: Oblezenie", ekran);
            Assert.Contains("EkranStartowy.celeMisji[1]: Pokonaj neutralną armię", ekran);
            Assert.DoesNotContain("celeMisji[2]", ekran);
            Assert.Contains("Ranking: brak wpisów.", ekran);
            ekran = Wykonaj("klik EkranStartowy.misjeTreningowe[0]", "ekran");
            Assert.Contains("Ranking speedrunów", ekran);
            Assert.DoesNotContain("Ranking: brak", ekran);
            ekran = Wykonaj("klik EkranStartowy.wrocTrening", "klik EkranStartowy.opowiesc", "klik EkranStartowy.rozdziały[2]", "ekran");
            Assert.Contains("EkranStartowy.nazwaRozdzialu: Odsiecz", ekran);
            // Choosing a chapter also marks the turn manager as being in story mode.
            Assert.True(Object.FindObjectOfType<EkranStartowy>().movMan.manadzerTury.opowiesc);
            ekran = Wykonaj("klik EkranStartowy.wrocOpowiesc", "klik EkranStartowy.pojedynkek", "klik EkranStartowy.pojedynek[0]", "ekran");
            Assert.Contains("EkranStartowy.opisMapy: Dwóch graczy", ekran);
        }

        [Fact]
        public void OpcjeUstawiajaGlosnoscPredkoscSkaleSamouczekICzat()
        {
            var e = Object.FindObjectOfType<EkranStartowy>();
            var menu = Object.FindObjectOfType<Menu>();
            Wykonaj("klik EkranStartowy.menuButton");
            Assert.True(menu.menuScreen.activeSelf);
            // With the options screen open, a click on graj leaves the start screen as it was,
            // unlike in the first test.
            Wykonaj("klik EkranStartowy.graj");
            Assert.Contains("EkranStartowy.graj", Przyciski());
            // The slider values and toggles are checked only after one "klatki 1" step.
            Wykonaj("suwak Menu.Dzwiek 0.4", "suwak Menu.predkosc 2", "suwak Menu.wielkoscInterfacu 1.5", "przelacz Menu.tutorial", "przelacz Menu.czat", "klatki 1");
            Assert.Equal(0.4f, e.muzyka.muzyka[0].volume);
            Assert.Equal(2f, e.movMan.mnoznikSpeedu);
            // The speed slider reaches both the map movement multiplier and the battle multiplier.
            Assert.Equal(2f, menu.walka.mnoznikSpeedu);
            Assert.Equal(1.5f, menu.UI[0].transform.localScale.x);
            Assert.True(e.movMan.manadzerTury.samouczek);
            Assert.True(menu.panelDoPisania.activeSelf);
            // Escape toggles the options screen: the first press closes it, the second opens it
            // again.
            Wykonaj("klawisz Escape");
            Assert.False(menu.menuScreen.activeSelf);
            Wykonaj("klawisz Escape");
            Assert.True(menu.menuScreen.activeSelf);
            Wykonaj("klik Menu.zamknij");
            Assert.False(menu.menuScreen.activeSelf);
        }

        [Fact]
        public void ZmianyITworcyPrzelaczajaSieAWyjscieKonczyGreTylkoPozaOpcjami()
        {
            Assert.Contains("Zmiany:", Wykonaj("klik EkranStartowy.patchNoty", "ekran"));
            Assert.DoesNotContain("Zmiany:", Wykonaj("klik EkranStartowy.zamknijPatch", "ekran"));
            Assert.Contains("Twórcy:", Wykonaj("klik EkranStartowy.tworcy", "ekran"));
            // The credits button both opens and closes the credits, whereas the patch notes close
            // through their own button.
            Assert.DoesNotContain("Twórcy:", Wykonaj("klik EkranStartowy.tworcy", "ekran"));
            // quit pressed while the options screen is open does not end the game; only wyjscZGry
            // inside it does.
            Wykonaj("klik EkranStartowy.menuButton", "klik EkranStartowy.quit");
            Assert.False(Silnik.zakonczono);
            Wykonaj("klik Menu.wyjscZGry");
            Assert.True(Silnik.zakonczono);
            // A fresh Host.Start brings back the start screen without the options screen, where
            // quit does end the game.
            Host.Start();
            Wykonaj("klik EkranStartowy.quit");
            Assert.True(Silnik.zakonczono);
        }

        [Fact]
        public void GoLadujeScenyMisjiIWlaczaObiektyGry()
        {
            var e = Object.FindObjectOfType<EkranStartowy>();
            Assert.False(e.doWłączenia[0].gameObject.activeSelf);
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.opowiesc", "klik EkranStartowy.rozdziały[1]", "klik EkranStartowy.goOpowiesc");
            Assert.All(e.doWłączenia, d => Assert.True(d.gameObject.activeSelf));
            Assert.True(e.start.go.gameObject.activeSelf);
            Assert.False(e.drzewka.ludzie.gameObject.activeSelf);
            Assert.Empty(bezBudowniczego);
            // Chapter index 1 is expected to load level 10.
            Assert.Equal(10, Application.loadedLevel);
        }

        [Fact]
        public void MenuGraPlayliste0()
        {
            var muzyka = Object.FindObjectOfType<MusicManadzer>();
            Assert.Equal(0, muzyka.utwor);
            Assert.True(muzyka.muzyka[0].isPlaying);
            // Only the first track of the playlist plays on the menu.
            Assert.DoesNotContain(muzyka.muzyka.Skip(1), m => m.isPlaying);
        }
    }
}
