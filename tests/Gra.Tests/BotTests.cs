using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>The computer opponent, Sara, as the duel's second player (issue 13).</summary>
    public class BotTests
    {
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
            Assert.Equal(Tura.movMan.menu.predkosc.maxValue, Tura.movMan.menu.predkosc.value);
            Assert.Equal(1, olek.systemyBota.numerGracza);
        }

        [Fact]
        public void NaPoczatkuTurySaraBudujeWedlugKolejnosciIKonczyTure()
        {
            Obudz();
            Wykonaj("klik TurnAndGame.Koniec", "klatki 900");
            var olek = Tura.gracze[1];
            Assert.True(olek.stolicaGracza.statsy.jednostka[0]); // the first of her build order: the barracks
            Assert.Equal(0, Tura.aktualnyGracz); // her turn ended by itself
            Assert.True(Tura.poczatekTury.activeSelf);
        }

        [Fact]
        public void SaraWybieraSkupienieCeluIIdzieDoNiego()
        {
            Obudz();
            var siatka = Object.FindObjectOfType<SiatkaCeli>();
            Assert.Equal(2, siatka.lastOne); // the two guarded clusters
            Assert.All(siatka.wszystkie, c => Assert.NotEqual(0, c.clusster));
            var armia = Tura.gracze[1].armieGracza[0];
            var start = armia.transform.position;
            Wykonaj("klik TurnAndGame.Koniec", "klatki 900");
            var mov = Tura.gracze[1].systemyBota.mov;
            Assert.NotEmpty(mov.obecnyCel);
            var cel = mov.obecnyCel[0].transform.position;
            Assert.True(Vector3.Distance(armia.transform.position, cel) < Vector3.Distance(start, cel));
        }
    }
}
