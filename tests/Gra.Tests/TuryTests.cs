/*
 * Plays the game through the shared Rozgrywka helpers and checks the map setup, the turn cycle and
 * the end of a game. Each test first builds a game with Trening, Pojedynek or PierwszaTura, then
 * feeds Wykonaj command strings for clicks, text entry, sliders, mouse moves and frame steps. It
 * reads the results from the live Tura object, from scene searches with FindObjectsOfType, and
 * from the text that Ekran() or a trailing "ekran" command returns. TuryTests covers the choices
 * before the map, the first turn and turn hand-over; KoniecGryTests covers winning, losing and the
 * duel's results table.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>Map start and turns.</summary>
    public class TuryTests
    {
        /// <summary>
        /// Each difficulty choice is checked in its own training game, and a duel is checked once
        /// at the end.
        /// </summary>
        [Fact]
        public void WyboryNazwyKoloryFrakcjeIPoziomTrudnosci()
        {
            // Pairs of (difficulty index, expected neutral attack): 0 gives 4, 1 gives 6, 2 gives
            // 8, and defence is always one less (3, 5, 7).
            foreach (var (trudnosc, atak) in new[] { (0, 4), (1, 6), (2, 8) }) // tier 3: neutral atak 6, obrona 5
            {
                Trening(0);
                // Only the red slider moves, so red becomes 0.5 while green and blue keep the
                // values asserted below. Faction choice 2 must map to "Las".
                Wykonaj("wpisz Wybory.nazwa[0] Ala", "suwak Wybory.red[0] 0.5", "wybierz Wybory.wyborFrakcji[0] 2", "wybierz Wybory.wyborTrudnosci " + trudnosc);
                Assert.Contains("Wybory.wyborTrudnosci", Ekran());
                Wykonaj("klik Rozpoczecie.go", "klatki 2");
                var neutralne = Tura.neutrale.typyJednostek[2];
                Assert.Equal(atak, neutralne.atak[0]);
                Assert.Equal(atak - 1, neutralne.obrona[1]);
                Assert.Equal("Ala", Tura.gracze[0].name);
                Assert.Equal(new Color(0.5f, 0.4f, 1f), Tura.gracze[0].kolorGracza);
                Assert.Equal("Las", Tura.gracze[0].frakcja);
                Assert.DoesNotContain("Wybory.wyborTrudnosci", Ekran());
            }
            // In a duel, choosing difficulty 0 still yields attack 6, the value that difficulty 1
            // gives in training.
            Pojedynek();
            Wykonaj("wybierz Wybory.wyborTrudnosci 0", "klik Rozpoczecie.go", "klatki 2");
            Assert.Equal(6, Tura.neutrale.typyJednostek[2].atak[0]);
        }

        [Fact]
        public void GoBudujeMapeIPokazujeWprowadzenieFrakcji()
        {
            Pojedynek();
            Wykonaj("wpisz Wybory.nazwa[1] Olek", "wybierz Wybory.wyborFrakcji[0] 1");
            // The trailing "ekran" makes Wykonaj return the screen text after the two frames that
            // follow Go.
            var ekran = Wykonaj("klik Rozpoczecie.go", "klatki 2", "ekran");
            // The map is 14 by 10, so 140 fog pieces but only 134 terrain cells.
            Assert.Equal(14 * 10 - 6, Object.FindObjectsOfType<KratkaTerenu>().Length); // three neutral armies, two piles and a mine stand on cells of their own
            Assert.Equal(14 * 10, Object.FindObjectsOfType<Ciegiełka>().Length);
            // Capitals sit at cell centres, hence the .5 coordinates.
            Assert.Contains("Stolica0 @ 3.5 3.5", ekran);
            Assert.Contains("Stolica1 @ 10.5 6.5", ekran);
            // The faction introduction shows first and stays until koniecWprowadzenia is clicked,
            // as the last assertion of this test shows.
            Assert.Contains("TurnAndGame.tytul: Frakcja: Mroczni", ekran);
            Assert.Contains("TurnAndGame.poczatekTuryGracz: Gracz: Gracz", ekran);
            Assert.Contains("TurnAndGame.zloto: 2000", ekran);
            Assert.Equal("Olek", Tura.gracze[1].name);
            Assert.DoesNotContain("Frakcja:", Wykonaj("klik TurnAndGame.koniecWprowadzenia", "ekran"));
        }

        [Fact]
        public void PoczatekPierwszejTuryLosujeArmieIWlaczaFrakcje()
        {
            // Faction choice 1 is "Mroczni", and every unit of the starting army must carry
            // faction index 1.
            Trening(0);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1");
            PierwszaTura();
            var gracz = Tura.gracze[0];
            var armia = gracz.armieGracza[0];
            Assert.Equal("Mroczni", gracz.frakcja);
            // Slot 0 is skipped; slots 1 and 2 must hold level-2 and level-1 units, in that order.
            Assert.Equal(new[] { 2, 1 }, armia.jednostki.Skip(1).Take(2).Select(j => j.poziomJednostki));
            Assert.All(armia.jednostki, j => Assert.Equal(1, j.frakcja));
            Assert.Equal(20, gracz.zaopatrzenie);
            Assert.True(Vector3.Distance(new Vector3(3.5f, 3.5f, 0), armia.transform.position) < 0.01f);
            // Music track 2 is expected to play for this faction.
            Assert.True(Object.FindObjectOfType<MusicManadzer>().muzyka[2].isPlaying);
            var ekran = Ekran();
            Assert.Contains("Drzewka.mroczni", ekran);
            Assert.Contains("TurnAndGame.zloto: 2000", ekran);
            // Supply shows as current over maximum: all 20 of the start budget against a cap of
            // 30.
            Assert.Contains("TurnAndGame.zaopatrzenie: 20/30", ekran); // turn 1 has its supply
            Assert.Contains("MovementManager.wielkosc[0]: 20", ekran);
        }

        [Fact]
        public void StartowaArmiaWydajeCalyBudzetZaopatrzeniaAPsyMajaSwojZakres()
        {
            int najwiecejPsow = 0;
            // Twelve seeds vary the random army, and every seed must spend the whole budget.
            for (int ziarno = 1; ziarno <= 12; ziarno++)
            {
                Trening(0, ziarno);
                PierwszaTura();
                var j = Tura.gracze[0].armieGracza[0].jednostki;
                Assert.All(j, o => Assert.True(o.liczebność >= 0));
                // Supply weights per head are 4, 2 and 1 for slots 0, 1 and 2. For example, 3, 2
                // and 4 units give 12 + 4 + 4 = 20.
                Assert.Equal(20, 4 * j[0].liczebność + 2 * j[1].liczebność + j[2].liczebność);
                najwiecejPsow = System.Math.Max(najwiecejPsow, j[1].liczebność);
            }
            // With 10 supply left for level 2, for example, 10 / 2 = 5 units; at least one seed
            // must reach five.
            Assert.True(najwiecejPsow >= 5, "level-2 count is divided by its own supply");
        }

        [Fact]
        public void KoniecTuryPlaciPrzychodIOddajeObnizkeKosztow()
        {
            Trening(0);
            PierwszaTura();
            var tag = Tura;
            var stolica = tag.wszystkieStolice[0];
            var armia = tag.gracze[0].armieGracza[0];
            int koszt = tag.tpy.typyJednostek[0].koszt[0];
            // Every type's three cost tiers are cut by 30, and the capital records the cut so that
            // the end of the turn can put the costs back.
            foreach (var t in tag.tpy.typyJednostek) { t.koszt[0] -= 30; t.koszt[1] -= 30; t.koszt[2] -= 30; }
            stolica.odjeteKoszty = 30;
            stolica.odjetoKoszty = true;
            // An active research flag makes the research day counter move from 0 to 1 at the end
            // of the turn.
            stolica.badanie[0] = true;
            // Walking three cells from 3.5 to 6.5 leaves 3 of 6 movement points. The third
            // argument compares to 2 decimal places.
            Wykonaj("mysz 6.5 3.5", "klatki 60");
            Assert.Equal(3, armia.movementPoints, 2);
            var ekran = Wykonaj("klik TurnAndGame.Koniec", "klatki 2", "ekran");
            Assert.Contains("TurnAndGame.poczatekTuryTura: Tura: 2", ekran);
            // Ending the turn adds 500 gold, from 2000 to 2500, and refills movement to 6.
            Assert.Contains("TurnAndGame.zloto: 2500", ekran);
            Assert.Contains("TurnAndGame.zaopatrzenie: 20/30", ekran);
            Assert.Equal(1, stolica.dzienBadania[0]);
            Assert.Equal(6, armia.movementPoints, 2);
            Wykonaj("klik TurnAndGame.poczatekTuryOk");
            // The restored costs are checked only after poczatekTuryOk, which closes the
            // turn-start panel.
            Assert.Equal(koszt, tag.tpy.typyJednostek[0].koszt[0]);
            Assert.Equal(koszt, tag.tpy.typyJednostek[0].koszt[1]);
        }

        [Fact]
        public void WPojedynkuTuraPrzechodziNaKolejnegoGraczaIWracaPoRundzie()
        {
            Pojedynek();
            Wykonaj("wpisz Wybory.nazwa[0] Ala", "wpisz Wybory.nazwa[1] Olek");
            PierwszaTura();
            Assert.True(Vector3.Distance(new Vector3(3.5f, 3.5f, 0), Tura.gracze[0].armieGracza[0].transform.position) < 0.01f);
            // In a duel, ending the turn hands control to player 1 and makes their first army the
            // one the movement manager drives.
            var ekran = Wykonaj("klik TurnAndGame.Koniec", "klatki 2", "ekran");
            Assert.Contains("TurnAndGame.poczatekTuryGracz: Gracz: Olek", ekran);
            Assert.Equal(1, Tura.aktualnyGracz);
            Assert.Same(Tura.gracze[1].armieGracza[0], Tura.movMan.aktualnaArmia);
            Wykonaj("klik TurnAndGame.poczatekTuryOk", "klatki 60");
            // Player 1 also starts with 20 supply.
            Assert.Equal(20, Tura.gracze[1].zaopatrzenie);
            ekran = Wykonaj("klik TurnAndGame.Koniec", "klatki 2", "ekran");
            // The turn number rises to 2 only when play returns to player 0.
            Assert.Contains("TurnAndGame.poczatekTuryGracz: Gracz: Ala", ekran);
            Assert.Contains("TurnAndGame.poczatekTuryTura: Tura: 2", ekran);
            Wykonaj("klik TurnAndGame.poczatekTuryOk");
            Assert.Equal(2, Tura.aktualnaTura);
        }
    }
}

namespace Gra.Tests
{
    /// <summary>Victory and defeat.</summary>
    public class KoniecGryTests
    {
        /// <summary>
        /// Ends the turn, dismisses the turn-start panel and waits 30 frames. If a move is given,
        /// it also makes that move and waits 80 frames for the army to walk.
        /// </summary>
        static void KoniecTury(string ruch = null)
        {
            Wykonaj("klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 30");
            if (ruch != null) Wykonaj(ruch, "klatki 80");
        }

        [Fact]
        public void StrefaZwyciestwaDajeWygranaAOkWracaDoMenuSkadMoznaZaczacOdNowa()
        {
            Trening(0);
            PierwszaTura();
            // The army takes one step towards the victory zone on turn 1 and reaches 10.5 3.5 on
            // the next turn.
            Wykonaj("mysz 7.5 3.5", "klatki 80");
            KoniecTury("mysz 10.5 3.5");
            Assert.Contains("TurnAndGame.victorytext: Wygrana!!!", Ekran());
            Wykonaj("klik TurnAndGame.okWynik", "klatki 2");
            Assert.Contains("EkranStartowy.graj", Ekran());
            // Map objects are listed with "@" and a position, so no "@" means no map is left after
            // returning to the menu.
            Assert.DoesNotContain("@", Ekran());
            // The true argument also counts inactive objects, so the turn manager must not have
            // been duplicated by the first game.
            Assert.Single(Object.FindObjectsOfType<TurnAndGame>(true));
            // A new game from the menu must start fresh: full army and no victory screen left
            // over.
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.trening", "klik EkranStartowy.misjeTreningowe[1]", "klik EkranStartowy.przyciskGo", "klatki 2");
            PierwszaTura();
            Assert.Contains("MovementManager.wielkosc[0]: 20", Ekran());
            Assert.False(Tura.victoryScreen.activeSelf);
        }

        [Fact]
        public void NajezdzcaWNiestrzezonejStolicyDajePrzegrana()
        {
            Trening(2);
            PierwszaTura();
            // The army leaves its capital so that the invader can walk in. The loop ends the turn
            // up to 40 times, or until a result screen shows.
            Wykonaj("mysz 3.5 7.5", "klatki 80");
            for (int tura = 0; tura < 40 && !Tura.victoryScreen.activeSelf; tura++) KoniecTury();
            Assert.Contains("TurnAndGame.victorytext: Przegrana :(", Ekran());
            // The result screen's colour must be the defeat colour held on Tura.
            Assert.Equal(Tura.przegrana, Tura.victoryScreen.GetComponent<UnityEngine.UI.Image>().color);
        }

        [Fact]
        public void ZajecieNiestrzezonejStolicyWPojedynkuPokazujeWyniki()
        {
            Pojedynek();
            Wykonaj("wpisz Wybory.nazwa[0] Ala", "wpisz Wybory.nazwa[1] Olek");
            PierwszaTura();
            // Ala steps away, then Olek leaves his capital at 10.5 6.5 by moving to 10.5 9.5, and
            // after his turn Ala moves to 9.5 5.5 to take it.
            Wykonaj("mysz 6.5 3.5", "klatki 80");
            KoniecTury();
            Wykonaj("klatki 30", "mysz 10.5 9.5", "klatki 80");
            KoniecTury("mysz 9.5 5.5");
            var ekran = Ekran();
            Assert.Contains("TurnAndGame.nazwy[1]: Olek", ekran);
            // The results table lists names, resources, levels, battle counts and winner per
            // player index.
            Assert.Contains("TurnAndGame.zasoby[0]: 3500", ekran);
            Assert.Contains("TurnAndGame.poziom[0]: 1", ekran);
            Assert.Contains("TurnAndGame.bitwy[1]: 0", ekran);
            Assert.Contains("TurnAndGame.ktoWygral[0]: Wygrany", ekran);
            Assert.Contains("TurnAndGame.ktoWygral[1]: Przegrany", ekran);
        }
    }
}
