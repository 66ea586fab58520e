/*
 * Runs each kind of map object through a training mission: the test opens a mission with Trening,
 * plays the opening with PierwszaTura, then moves the first player's army and clicks objects with
 * "mysz x y" commands and "klatki n" pauses. Results are read from the first player's resources,
 * from the unit types in Tura.tpy and from the objects found in the scene. Most objects are
 * clicked from a neighbouring square after the army has walked there, and several tests check that
 * a click from farther away does nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>Resource piles, mines, armouries, the shrine, adventure buildings and villages.</summary>
    public class ObiektyMapyTests
    {
        /// <summary>
        /// Every test plays as player 0, read afresh on each access.
        /// </summary>
        static MenadzerGracza Gracz => Tura.gracze[0];
        /// <summary>
        /// Matches on the exact object name; used to see whether a picked-up pile has left the
        /// scene.
        /// </summary>
        static bool Jest(string nazwa) => Object.FindObjectsOfType<MonoBehaviour>().Any(m => m.name == nazwa);

        [Fact]
        public void StosZasobowPodnosiSieTylkoZSasiedztwaIZostawiaKratke()
        {
            Trening(0);
            PierwszaTura();
            // From the starting square the pile at 4.5, 5.5 is not adjacent, so the click leaves
            // the gold at 2000.
            Wykonaj("mysz 4.5 5.5", "klatki 2");
            Assert.Equal(2000, Gracz.złoto);
            int kratki = Object.FindObjectsOfType<KratkaTerenu>().Length;
            // 5.5, 4.5 touches the pile diagonally; the click from there adds 500, so 2000 becomes
            // 2500.
            Wykonaj("mysz 5.5 4.5", "klatki 60", "mysz 4.5 5.5");
            Assert.Equal(2500, Gracz.złoto);
            Assert.Contains("TurnAndGame.zloto: +500", Ekran());
            Wykonaj("mysz 6.5 5.5", "klatki 2");
            Assert.Equal(15, Gracz.zelazo);
            Assert.False(Jest("Zasoby.Zloto0"));
            // Each of the two picked piles leaves a terrain tile behind, hence two more tiles.
            Assert.Equal(kratki + 2, Object.FindObjectsOfType<KratkaTerenu>().Length);
            Wykonaj("mysz 4.5 5.5", "klatki 60");
            // The freed square can now be walked onto.
            Assert.True(Vector3.Distance(new Vector3(4.5f, 5.5f, 0), Gracz.armieGracza[0].transform.position) < 0.01f);
        }

        [Fact]
        public void ButKsiazkaIZaopatrzenieDajaRuchDoswiadczenieIZaopatrzenie()
        {
            Trening(0);
            PierwszaTura();
            Wykonaj("mysz 5.5 2.5", "klatki 60");
            var armia = Gracz.armieGracza[0];
            float ruch = armia.movementPoints;
            // All three objects touch 5.5, 2.5; together they add 3 movement points, 100 hero
            // experience and bring capital supply to 35.
            Wykonaj("mysz 4.5 1.5", "mysz 5.5 1.5", "mysz 6.5 1.5", "klatki 2");
            // Movement points are floats, so they are compared to two decimal places.
            Assert.Equal(ruch + 3, armia.movementPoints, 2);
            Assert.Equal(100, Gracz.mojBohater.doswiadczenie);
            Assert.Equal(35, Gracz.zaopatrzenieStolicy);
        }

        [Fact]
        public void KopalniaPrzejetaDajePrzychodAZbrojowniaPodnosiStatystyki()
        {
            Trening(1);
            PierwszaTura();
            Wykonaj("mysz 4.5 4.5", "klatki 60", "mysz 5.5 5.5", "klatki 2");
            var kopalnia = Object.FindObjectsOfType<BudynkiNaMapie>().First(b => b.nazwa == "Drewno");
            // Taking the mine marks it active for player 0 and paints its frame in the player's
            // colour.
            Assert.True(kopalnia.aktywnyDlaGracza[0]);
            Assert.Equal(Gracz.kolorGracza, kopalnia.ramka.GetComponent<SpriteRenderer>().color);
            Wykonaj(NowaTura);
            // The mine's income shows after the next turn, as 52 wood.
            Assert.Equal(52, Gracz.drewno);
            int atak = Tura.tpy.typyJednostek[0].atak[0];
            Wykonaj("mysz 2.5 4.5", "klatki 60", "mysz 1.5 5.5", "klatki 2");
            Assert.Equal(atak + 1, Tura.tpy.typyJednostek[0].atak[0]);
            // A second click on the taken armoury does not raise attack again.
            Wykonaj("mysz 1.5 5.5", "klatki 2");
            Assert.Equal(atak + 1, Tura.tpy.typyJednostek[0].atak[0]); // once, when taken
        }

        [Fact]
        public void LasSadziDrzewoPrzyKopalniIPremiaKrysztalowIdzieWKrysztaly()
        {
            Trening(1);
            // Faction option 2 is picked before the first turn, so the forest tree is in play.
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 2");
            PierwszaTura();
            var las = Gracz.drzewka.lasDrzewo[0];
            // Opens the forest tree, learns skill 0, confirms and closes it, which gives one level
            // of leśnaEkspansja.
            Wykonaj("klik Drzewka.las", "klik DrzewkoLas0.umiejetnosci[0]", "klik DrzewkoLas0.potwierdzenie", "klik Drzewka.las");
            Assert.Equal(1, las.leśnaEkspansja);
            // The first click takes the crystal mine; the second, below, is the one that plants a
            // sapling and raises the ecosystem.
            Wykonaj("mysz 5.5 2.5", "klatki 60", "mysz 6.5 1.5", "klatki 2");
            int ekosystem = las.ekosystem;
            Wykonaj("mysz 6.5 1.5", "klatki 2");
            Assert.Equal(ekosystem + 1, las.ekosystem);
            Assert.Single(Object.FindObjectsOfType<Sadzonka>());
            // Set directly so the next click hits the level that gives the mine its bonus.
            las.leśnaEkspansja = 3;
            Wykonaj("mysz 6.5 1.5", "klatki 2");
            var kopalnia = Object.FindObjectsOfType<BudynkiNaMapie>().First(b => b.nazwa == "Krysztaly");
            Assert.True(kopalnia.BonusInc);
            int krysztaly = Gracz.krysztaly, zelazo = Gracz.zelazo;
            // The bound is re-read on every pass; with ekosystem at 2 the loop runs 9 turns and
            // the crystals must rise by more than 9.
            for (int t = 0; t < 11 - las.ekosystem; t++) Wykonaj(NowaTura);
            Assert.Equal(zelazo, Gracz.zelazo);
            Assert.True(Gracz.krysztaly > krysztaly + 11 - las.ekosystem); // the mine's income and the bonus
        }

        [Fact]
        public void ZbrojowniaPrzejetaSprzedajeUlepszeniaZaSurowiec()
        {
            Trening(1);
            PierwszaTura();
            Wykonaj("mysz 6.5 3.5", "klatki 60", "mysz 7.5 3.5", "klatki 2");
            // The armoury's close button appears only after the second click, once it has been
            // taken.
            Assert.DoesNotContain("Zbrojownia0.krzyzyk", Ekran());
            Wykonaj("mysz 7.5 3.5", "klatki 2");
            Assert.Contains("Zbrojownia0.krzyzyk", Ekran());
            int predkosc = Tura.tpy.typyJednostek[1].predkosc[0];
            // Four clicks on upgrade 3 raise unit type 1 speed by 3 and leave 1 jasnostal.
            for (int i = 0; i < 4; i++) Wykonaj("klik Zbrojownia0.ulepszenia[3]");
            Assert.Equal(1, Gracz.jasnostal);
            Assert.Equal(predkosc + 3, Tura.tpy.typyJednostek[1].predkosc[0]);
            Wykonaj("klik Zbrojownia0.krzyzyk");
            // Closing the armoury turns the map interface flag off.
            Assert.False(Tura.movMan.interfejsOn);
        }

        [Fact]
        public void KapliczkaOdslaniaOkolicaNaChwile()
        {
            Trening(2);
            PierwszaTura();
            // The fog tile is found by position, within 0.1 of 0.5, 9.5, away from the army.
            var mgla = Object.FindObjectsOfType<Ciegiełka>().First(c => Vector2.Distance(c.transform.position, new Vector2(0.5f, 9.5f)) < 0.1f);
            Wykonaj("mysz 3.5 5.5", "klatki 60");
            Assert.Equal(1f, mgla.GetComponent<SpriteRenderer>().color.a);
            Wykonaj("mysz 2.5 6.5", "klatki 2");
            var wizja = Object.FindObjectOfType<Kapliczka>().wizjaDookola;
            Assert.True(wizja.gameObject.activeSelf);
            Assert.Equal(0f, mgla.GetComponent<SpriteRenderer>().color.a);
            // After 80 more frames the shrine's vision object is off again.
            Wykonaj("klatki 80");
            Assert.False(wizja.gameObject.activeSelf);
        }

        [Fact]
        public void BudynekPrzygodyBudujeSieZaKosztZSasiedztwa()
        {
            Trening(2);
            PierwszaTura();
            // The build button is hidden until the army stands next to the building.
            Assert.DoesNotContain("BudynekPrzygody0.przycisk", Ekran());
            Wykonaj("mysz 3.5 2.5", "klatki 60", "klik BudynekPrzygody0.przycisk", "klatki 2");
            var budynek = Object.FindObjectOfType<BudynkiPrzygody>();
            Assert.True(budynek.zbudowane && budynek.coto.activeSelf);
            // After building, gold is 1500 and wood 5, and the button is gone.
            Assert.Equal((1500, 5), (Gracz.złoto, Gracz.drewno));
            Assert.DoesNotContain("BudynekPrzygody0.przycisk", Ekran());
        }

        [Fact]
        public void BudowaniePrzygodyStawiaChatePoDialoguZaDrewno()
        {
            Trening(2);
            PierwszaTura();
            var chata = Object.FindObjectOfType<BudowaniePrzygody>().co;
            Wykonaj("mysz 1.5 4.5", "klatki 80");
            Assert.Contains("DialogManadz.PduzyImie: Drwal", Ekran());
            Assert.False(chata.activeSelf);
            // Four Space presses with pauses run the woodcutter's talk to its end; only then does
            // the hut appear.
            Wykonaj("klawisz Space", "klatki 2", "klawisz Space", "klatki 80", "klawisz Space", "klatki 2", "klawisz Space", "klatki 5");
            Assert.True(chata.activeSelf);
            Assert.Equal(5, Gracz.drewno);
        }

        [Fact]
        public void WioskaPrzejetaBudujeJednoMiejsceNaTureIDajePrzychod()
        {
            Trening(2);
            PierwszaTura();
            // Walks next to the village, clicks it twice to take and open it, and buys the
            // resource building for slot one.
            Wykonaj("mysz 6.5 7.5", "klatki 80", "mysz 7.5 7.5", "klatki 2", "mysz 7.5 7.5", "klatki 2", "klik SzkieletEkspansja.zasobyPoziomJeden", "klatki 2");
            var wioska = Object.FindObjectsOfType<Ratusz>().First(r => r.name == "Wioska0");
            Assert.Equal("Zasoby", wioska.jedenTag);
            Assert.Equal(1000, Gracz.złoto);
            var ekran = Ekran();
            Assert.DoesNotContain("SzkieletEkspansja.zlotoPoziomJeden", ekran); // the other village's handlers leave the choice alone
            Assert.Contains("SzkieletEkspansja.zlotoPoziomDwa", ekran);
            Wykonaj("klik SzkieletEkspansja.zlotoPoziomDwa");
            // A second building in the same turn is refused, so slot two stays "Brak".
            Assert.Equal("Brak", wioska.dwaTag);
            Wykonaj("klik SzkieletEkspansja.wyjscie");
            Wykonaj(NowaTura);
            // After the turn the village has added enough to bring wood and iron to 11 each.
            Assert.Equal((11, 11), (Gracz.drewno, Gracz.zelazo));
        }

        [Fact]
        public void LudzieZCzteremaMiejscamiISieciaHandlowaDostajaPrzychod()
        {
            Trening(2);
            PierwszaTura();
            // Skill 14 of the people tree is learned before the village is taken.
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.umiejetnosci[14]", "klik DrzewkoLudzi0.potwierdzenie", "klik Drzewka.ludzie");
            Wykonaj("mysz 6.5 7.5", "klatki 80", "mysz 7.5 7.5", "klatki 2");
            var wioska = Object.FindObjectsOfType<Ratusz>().First(r => r.name == "Wioska0");
            foreach (var miejsce in new[] { "Jeden", "Dwa", "Trzy", "Cztery" })
            {
                // Gold is reset before each purchase so its cost never stops one; each slot is
                // bought in its own turn, since a village builds one slot per turn.
                Gracz.złoto = 1000;
                Wykonaj("mysz 7.5 7.5", "klatki 2", "klik SzkieletEkspansja.zlotoPoziom" + miejsce, "klik SzkieletEkspansja.wyjscie");
                Wykonaj(NowaTura);
            }
            Assert.True(wioska.siecHandlowa);
            int zloto = Gracz.złoto;
            Wykonaj(NowaTura);
            // With Z gold before the turn, Z + 1650 is expected: 500, plus 250 for each of the
            // four slots, plus 150.
            Assert.Equal(zloto + 500 + 4 * 250 + 150, Gracz.złoto); // the network's village pays 150 more
            Assert.Equal(1, Gracz.drzewka.ludzieDrzewo[0].liczbaSieci);
        }
    }
}
