using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>The computer opponent, Sara, as the duel's second player.</summary>
    public class BotTests
    {
        /// <summary>
        /// Starts a duel, wakes Sara with her button and confirms the start of the turn, running
        /// frames between the clicks.
        /// </summary>
        static void Obudz()
        {
            Pojedynek();
            Wykonaj("klik Rozpoczecie.go", "klatki 20", "klik HiSara.ja", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 60");
        }

        [Fact]
        public void PrzyciskBudziSareJakoGraczaKomputerowego()
        {
            Obudz();
            var olek = Tura.gracze[1];
            Assert.True(olek.Bot && olek.systemyBota.gameObject.activeSelf);
            Assert.False(Tura.wprowadzenie.activeSelf);
            // Waking her sets the speed slider to its maximum.
            Assert.Equal(Tura.movMan.menu.predkosc.maxValue, Tura.movMan.menu.predkosc.value);
            // Her systems play as index 1, the same index she has in Tura.gracze.
            Assert.Equal(1, olek.systemyBota.numerGracza);
        }

        [Fact]
        public void NaPoczatkuTurySaraBudujeWedlugKolejnosciIKonczyTure()
        {
            Obudz();
            // Ending player 0's turn hands it to Sara. The 900 frames cover her whole turn, after
            // which it is back with player 0.
            Wykonaj("klik TurnAndGame.Koniec", "klatki 900");
            var olek = Tura.gracze[1];
            Assert.True(olek.stolicaGracza.statsy.jednostka[0]); // the first of her build order: the barracks
            Assert.Equal(0, Tura.aktualnyGracz); // her turn ended by itself
            Assert.True(Tura.poczatekTury.activeSelf);
        }

        [Fact]
        public void SaraBijeStraznikaBierzeCelIKonczyTurySamaNieRuszajacCudzejArmii()
        {
            Obudz();
            var siatka = Object.FindObjectOfType<SiatkaCeli>();
            Assert.Equal(2, siatka.lastOne); // the two guarded clusters
            // Every target cell sits in a guarded cluster: none is left in cluster 0.
            Assert.All(siatka.wszystkie, c => Assert.NotEqual(0, c.clusster));
            var ala = Tura.gracze[0].armieGracza[0];
            var miejsce = ala.transform.position;
            Wykonaj("klik TurnAndGame.Koniec", "klatki 900");
            Assert.DoesNotContain(Object.FindObjectsOfType<NeutralArmii>(), n => n.name == "Neutralna2" && n.zyje); // the wood's guard beaten
            Assert.DoesNotContain(Object.FindObjectsOfType<Zasoby>(), z => z.name == "Zasoby.Drewno1"); // and its pile taken
            // Five more rounds, turns 2 to 6. Player 0 confirms and ends each turn, and Sara must
            // hand it back each time.
            for (int t = 2; t <= 6; t++)
            {
                Wykonaj("klik TurnAndGame.poczatekTuryOk", "klatki 5", "klik TurnAndGame.Koniec", "klatki 900");
                Assert.Equal(0, Tura.aktualnyGracz); // her turn ended by itself
                Assert.True(Tura.poczatekTury.activeSelf);
            }
            Assert.Equal(miejsce, ala.transform.position); // never moved in her turns
            Assert.False(Tura.walka);
            Assert.DoesNotContain(Object.FindObjectsOfType<Zasoby>(), z => z.name == "Zasoby.Zloto0"); // short of supply with no army at home, she goes on to the gold
        }

        [Fact]
        public void SaraWybieraCelKtoregoStraznikaPokona()
        {
            Obudz();
            // Only units above level 0 are raised to 200, which makes the wood's guard one she
            // cannot beat.
            foreach (var o in Object.FindObjectsOfType<NeutralArmii>().First(n => n.name == "Neutralna2").jednostkiNeutralne) if (o.poziomJednostki > 0) o.liczebność = 200;
            Wykonaj("klik TurnAndGame.Koniec", "klatki 900");
            Assert.True(Tura.gracze[1].armieGracza[0].aktywnosc); // the wood's guard, too strong for her, is left alone
            Assert.DoesNotContain(Object.FindObjectsOfType<Zasoby>(), z => z.name == "Zasoby.Zloto0"); // the gold's, which she beats, is taken first
        }
    }
}
