/*
 * Drives whole games through the Rozgrywka helpers to check the skill trees of the three factions
 * and the hero's attributes. Each test builds a game with Trening or Pojedynek and starts it with
 * PierwszaTura. It then sends text commands to Wykonaj: clicks on named buttons, mouse moves to
 * cell centres, frames to run, and dropdown, slider and key inputs. Naucz learns skills by index
 * before the behaviour under test, and NowaTura passes the turn, so income and bonuses are checked
 * a turn later. Asserts read the players' state through Tura and the named values on the screen
 * through Ekran.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>The skill trees of the three factions and the hero.</summary>
    public class DrzewaTests
    {
        /// <summary>
        /// A property, so it is read afresh on each use and follows the game the current test has
        /// built; it is always player 0, whoever has the turn.
        /// </summary>
        static MenadzerGracza Gracz => Tura.gracze[0];

        [Fact]
        public void PoziomBohateraDajePunktWDrzewachIAtrybutZmieniaJednostki()
        {
            // Trening(0) starts player 0 with 2000 gold and one point in the humans' tree, as
            // later tests show: 2000 + 500 − 300 after a turn, and one learnt skill leaves 0
            // points.
            Trening(0);
            PierwszaTura();
            Assert.Contains("DrzewkoLudzi0.umiejetnosci[0]", Wykonaj("klik Drzewka.ludzie", "ekran"));
            Assert.Equal(new Color(255, 0, 0), Object.FindObjectOfType<Drzewka>().niewydane.color); // a point to spend
            // Clicking the humans' button again closes the tree before the mouse moves, since an
            // open tree keeps the army still; the walk leaves the hero at 100 experience.
            Wykonaj("klik Drzewka.ludzie", "mysz 5.5 2.5", "klatki 60", "mysz 5.5 1.5", "klatki 2");
            Assert.Equal(100, Gracz.mojBohater.doswiadczenie);
            Wykonaj("mysz 8.5 4.5", "klatki 60", "mysz 9.5 5.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 2");
            // From its one point, each tree gains one with the level: the humans' and the forest's
            // trees both reach 2.
            Assert.Equal(2, Gracz.mojBohater.poziom);
            Assert.Equal(2, Gracz.drzewka.ludzieDrzewo[0].punkty);
            Assert.Equal(2, Gracz.drzewka.lasDrzewo[0].punkty);
            // Read before the point is spent, so the asserts after it measure the hero's +1 as
            // passed on to type 0's units of faction 0.
            int atak = Tura.tpy.typyJednostek[0].atak[0];
            Wykonaj("klik SzkieletBohater.plusAtak", "klatki 2");
            Assert.Equal(1, Gracz.mojBohater.atak);
            Assert.Contains("SzkieletBohater.atak: 1", Ekran());
            Assert.Equal(atak + 1, Tura.tpy.typyJednostek[0].atak[0]);
            // With the point spent, the plus button leaves the screen.
            Assert.DoesNotContain("SzkieletBohater.plusAtak", Ekran());
        }

        [Fact]
        public void JednostkaBohateraMaAtrybutyBohateraGraczaKtoryMaTure()
        {
            Pojedynek();
            PierwszaTura();
            // Tura.tpy.bohater is one hero unit type shared by both players, and its attack is
            // rewritten for whoever has the turn, so the base is read while player 0's hero has no
            // attribute yet.
            int atak = Tura.tpy.bohater.atak[0];
            Gracz.mojBohater.doswiadczenie = 140; // a level, and its point
            // The two frames let the game see the new experience and show the plus button before
            // it is clicked. One attack point gives the hero's unit +2, against +1 for plain units
            // in the test above.
            Wykonaj("klatki 2", "klik SzkieletBohater.plusAtak", "klatki 2");
            Assert.Equal(atak + 2, Tura.tpy.bohater.atak[0]);
            Wykonaj(NowaTura);
            Assert.Equal(atak, Tura.tpy.bohater.atak[0]); // the other player's hero has no attack
            Wykonaj(NowaTura);
            Assert.Equal(atak + 2, Tura.tpy.bohater.atak[0]);
        }

        [Fact]
        public void UmiejetnoscUczySieTylkoZPunktemIWymaganiami()
        {
            Trening(0);
            PierwszaTura();
            // Kept before the clicks, since learning is checked on this tree object for player 0.
            var drzewo = Gracz.drzewka.ludzieDrzewo[0];
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.umiejetnosci[1]", "klatki 1");
            var ekran = Ekran();
            Assert.DoesNotContain("DrzewkoLudzi1", ekran); // one tree's interface, though the trees are built for two players
            Assert.Contains("DrzewkoLudzi0.nazwa: Podatki II", ekran);
            Assert.DoesNotContain("DrzewkoLudzi0.potwierdzenie", ekran); // Podatki I comes first
            Wykonaj("klik DrzewkoLudzi0.umiejetnosci[0]", "klatki 1", "klik DrzewkoLudzi0.potwierdzenie", "klatki 1");
            Assert.Equal((1, 0), (drzewo.podatki, drzewo.punkty));
            // ukonczone holds one flag per player, so index 0 marks player 0's learning.
            Assert.True(drzewo.umiejetnosci[0].ukonczone[0]);
            Wykonaj("klik DrzewkoLudzi0.umiejetnosci[1]", "klatki 1");
            Assert.DoesNotContain("DrzewkoLudzi0.potwierdzenie", Ekran()); // no point left
            // Only the description closes; the tree stays open. The mouse move and 60 frames must
            // therefore leave the army on its cell at 3.5 3.5.
            Wykonaj("klik DrzewkoLudzi0.wyjscieZOpisu", "klatki 1", "mysz 5.5 3.5", "klatki 60");
            ekran = Ekran();
            Assert.DoesNotContain("DrzewkoLudzi0.nazwa", ekran); // the description closed
            Assert.True(Vector3.Distance(new Vector3(3.5f, 3.5f, 0), Gracz.armieGracza[0].transform.position) < 0.01f); // the open tree locks the map
            // Panels of the royal orders and their options, of the dark faction's tree and of
            // player 1's tree must not show while only this tree is open.
            foreach (var b in new[] { "DrzewkoLudzi0.rozkazy", "DrzewkoLudzi0.mozliwosci", "DrzewkoMroczni0.przymusowo", "DrzewkoLudzi1.vat" }) Assert.DoesNotContain(b, ekran);
        }

        [Fact]
        public void GraczeTejSamejFrakcjiUczaSieWJednymDrzewieKazdyZaSwojPunkt()
        {
            Pojedynek();
            // Both players take faction 0, so both use the humans' trees, one per player in
            // ludzieDrzewo.
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 0", "wybierz Wybory.wyborFrakcji[1] 0");
            PierwszaTura();
            // Player 0's one point goes on skill 0 before player 1 gets the turn.
            Naucz("ludzie", "DrzewkoLudzi0", 0);
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.umiejetnosci[0]", "klatki 1");
            Assert.DoesNotContain("DrzewkoLudzi0.potwierdzenie", Ekran()); // learnt by player 0
            Wykonaj("klik Drzewka.ludzie");
            Wykonaj(NowaTura);
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.umiejetnosci[0]", "klatki 1");
            Assert.Contains("DrzewkoLudzi0.potwierdzenie", Ekran()); // not by player 1
            Wykonaj("klik DrzewkoLudzi0.potwierdzenie", "klatki 1");
            var drzewa = Object.FindObjectOfType<Drzewka>().ludzieDrzewo;
            // Each player spent their own point, 1 − 1 = 0 in both trees, and each tree counts its
            // own Podatki level of 1.
            Assert.Equal((0, 0, 1, 1), (drzewa[0].punkty, drzewa[1].punkty, drzewa[0].podatki, drzewa[1].podatki));
            // Read through player 1's tree, the skill's per-player flags show both learnings,
            // player 0's included.
            Assert.Equal(new[] { true, true }, drzewa[1].umiejetnosci[0].ukonczone);
        }

        [Fact]
        public void LudziePodatkiPospoliteIDarowiznaRazNaTureAMoraleIdzieZaTendencja()
        {
            Trening(0);
            PierwszaTura();
            var drzewo = Gracz.drzewka.ludzieDrzewo[0];
            // Three points pay for the three skills learnt next.
            drzewo.punkty = 3;
            Naucz("ludzie", "DrzewkoLudzi0", 0, 4, 12);
            // From 2000 gold, the first tax click pays 1000 and the second pays nothing, since the
            // tax is taken once a turn.
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.vat", "klik DrzewkoLudzi0.vat");
            Assert.Equal(3000, Gracz.złoto);
            // Mandat and zus together take 2000 (3000 down to 1000), set freeJeden to 9 and push
            // the tendency to −2; the last click closes the tree.
            Wykonaj("klik DrzewkoLudzi0.mandat", "klik DrzewkoLudzi0.zus", "klik Drzewka.ludzie");
            Assert.Equal(9, Gracz.stolicaGracza.freeJeden);
            Assert.Equal(1000, Gracz.złoto);
            Assert.Equal(-2, drzewo.tendencja);
            Wykonaj(NowaTura);
            // After one turn the morale has moved with the −2 tendency to 3, and the population
            // has grown to 21.
            Assert.Equal(3, drzewo.morale);
            Assert.Equal(21, drzewo.ludnosc);
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.vat");
            // The 1000 left, plus 500 turn income, plus a tax of 50 for each of the 21 inhabitants
            // (1050), gives 2550.
            Assert.Equal(1000 + 500 + 21 * 50, Gracz.złoto);
        }

        [Fact]
        public void RozkazyKrolewskieOdkladajaZlotoNaPoczatkuTuryIKonczaZadanie()
        {
            Trening(0);
            PierwszaTura();
            var drzewo = Gracz.drzewka.ludzieDrzewo[0];
            // Skill 22 opens the royal orders; option 2 with the slider at 300 sets aside that
            // much gold.
            Naucz("ludzie", "DrzewkoLudzi0", 22);
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.rozkazy", "klik DrzewkoLudzi0.mozliwosci[2]", "suwak DrzewkoLudzi0.srodki 300", "klik Drzewka.ludzie");
            Wykonaj(NowaTura);
            // 2000 at the start, plus 500 income, minus the 300 put aside when the turn begins,
            // gives 2200.
            Assert.Equal(2000 + 500 - 300, Gracz.złoto);
            Assert.Equal(1, drzewo.tendencja);
            Assert.Equal(5, drzewo.obecneZadanie);
        }

        [Fact]
        public void WymianaPrzyWolnymRynkuPrzesuwaSzanseWGranicach()
        {
            Trening(1);
            PierwszaTura();
            var drzewo = Gracz.drzewka.ludzieDrzewo[0];
            // With skill 20 learnt, each exchange at the capital moves the civil chances.
            Naucz("ludzie", "DrzewkoLudzi0", 20);
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskSurowce", "klik Stolica0.DrewnoPrzed", "klik Stolica0.zlotoPo", "klik Stolica0.plusDuzy",
                    "klik Stolica0.potwierdzenieWymiany");
            // The four chances are offsets around 25. (s + 25) summing to 100 means the offsets
            // sum to 0, so the 3 gained here came from the others.
            Assert.Equal(3, drzewo.szanseCywilne[0]);
            Assert.Equal(100, drzewo.szanseCywilne.Sum(s => s + 25));
            // Twenty-one large trades push the offsets against their ±20 bounds, where the
            // balancing can no longer keep the total at 100.
            for (int i = 0; i < 21; i++) Wykonaj("klik Stolica0.plusDuzy", "klik Stolica0.potwierdzenieWymiany");
            Assert.All(drzewo.szanseCywilne, s => Assert.InRange(s, -20, 20));
            Assert.InRange(drzewo.szanseCywilne.Sum(s => s + 25), 90, 100); // a clamped share goes to another, halved where none can take it
        }

        [Fact]
        public void WymianaKtorejNadmiaruNiktNieBierzeCalegoDzieliGoNaDwaUdzialy()
        {
            Trening(1);
            PierwszaTura();
            var drzewo = Gracz.drzewka.ludzieDrzewo[0];
            Naucz("ludzie", "DrzewkoLudzi0", 20);
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskSurowce", "klik Stolica0.KrysztalyPrzed", "klik Stolica0.zlotoPo", "klik Stolica0.plusDuzy",
                    "klik Stolica0.potwierdzenieWymiany", "klik Stolica0.ZelazoPrzed", "klik Stolica0.zlotoPo");
            for (int i = 0; i < 21; i++) Wykonaj("klik Stolica0.plusDuzy");
            Wykonaj("klik Stolica0.potwierdzenieWymiany"); // iron's share past 20 by 42, which no share takes whole: wood's and crystals' take half each
            // The offsets still sum to 0 (−1 + 20 + 1 − 20), so the halved excess is shared out
            // whole, not lost.
            Assert.Equal(new[] { -1f, 20, 1, -20 }, drzewo.szanseCywilne);
        }

        [Fact]
        public void MroczniDuszaDajeBonusPoswiecenieZwracaZlotoAPracePrzymusoweKosztujaDusze()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1");
            PierwszaTura();
            var drzewo = Gracz.drzewka.mroczniDrzewo[0];
            int jednostek = Gracz.liczenieJednostek();
            // Integer division: with 9 units the bonus would be 40 / 10 = 4.
            Assert.Equal(40 / (jednostek + 1), drzewo.bonus);
            drzewo.punkty = 2;
            // Two points pay for skills 0 and 21.
            Naucz("mroczni", "DrzewkoMroczni0", 0, 21);
            var stos = Gracz.armieGracza[0].jednostki[2];
            // Read before the sacrifice empties the stack; half of this price comes back a turn
            // later.
            int koszt = stos.typ.koszt[stos.frakcja];
            Wykonaj("mysz 3.5 3.5", "klatki 2", "klik PanelArmii.oddzial[2]", "klatki 2", "klik DrzewkoMroczni0.poswiecenie", "klatki 2", "klik PanelArmii.iks");
            Assert.Equal(0, Gracz.armieGracza[0].jednostki[2].liczebność);
            Assert.True(Gracz.oddajZasoby);
            Wykonaj("mysz 4.5 4.5", "klatki 60", "mysz 5.5 5.5", "klatki 2", "klik DrzewkoMroczni0.przymusowo");
            // Forced labour takes 5 from the soul's value of 40.
            Assert.Equal(40 - 5, drzewo.wartoscDuszy);
            // Read after the actions, so the asserts after the turn measure only what the turn
            // brings.
            int zloto = Gracz.złoto, drewno = Gracz.drewno;
            Wykonaj(NowaTura);
            Assert.Equal(zloto + 500 + 500 + koszt / 2, Gracz.złoto); // the income, the treasury's bonus and half the sacrificed unit's cost
            Assert.Equal(drewno + 2 * 2, Gracz.drewno); // the mine works twice as hard
            zloto = Gracz.złoto;
            Wykonaj(NowaTura);
            Assert.Equal(zloto + 500 + 500, Gracz.złoto); // the sacrifice paid once
        }

        [Fact]
        public void MroczniSilaJednejWoliIIIPoswieceniePodnosiMnoznikDuszyArmii()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1");
            PierwszaTura();
            Gracz.drzewka.mroczniDrzewo[0].punkty = 3;
            Naucz("mroczni", "DrzewkoMroczni0", 0, 1, 2);
            var stos = Gracz.armieGracza[0].jednostki[2];
            // Worked out before the sacrifice empties the stack. A level-2 stack of 10 would give
            // 1 + 0.01 × 2 × 10 = 1.2, and the screen must show the same number.
            float mnoznik = 1 + 0.01f * stos.poziomJednostki * stos.liczebność;
            Wykonaj("mysz 3.5 3.5", "klatki 2", "klik PanelArmii.oddzial[2]", "klatki 2", "klik DrzewkoMroczni0.poswiecenie", "klatki 2");
            Assert.Contains("DrzewkoMroczni0.bonusArmii: " + mnoznik, Ekran());
        }

        [Fact]
        public void MroczniNowiRekruciPytajaOWiosceINieDajeDoswiadczenie()
        {
            Trening(2);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1");
            PierwszaTura();
            Naucz("mroczni", "DrzewkoMroczni0", 11);
            // Moving the army onto the village cell raises the recruits' question.
            Wykonaj("mysz 6.5 7.5", "klatki 80", "mysz 7.5 7.5", "klatki 2");
            Assert.Contains("DrzewkoMroczni0.nie", Ekran());
            Wykonaj("klik DrzewkoMroczni0.nie", "klatki 2");
            // Answering no takes the hero to level 2 and keeps the alternative's panel shut.
            Assert.Equal(2, Gracz.mojBohater.poziom); // 200 experience
            Assert.DoesNotContain("DrzewkoMroczni0.alternatywa", Ekran());
        }

        [Fact]
        public void MroczniBezWytchnieniaDajaArmiomNiewykorzystanyRuch()
        {
            Trening(0);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1");
            PierwszaTura();
            Naucz("mroczni", "DrzewkoMroczni0", 8);
            // From 3.5 3.5 to 5.5 3.5 is two cells, leaving maxPoints − 2 unspent.
            Wykonaj("mysz 5.5 3.5", "klatki 60");
            Wykonaj(NowaTura);
            var armia = Gracz.armieGracza[0];
            // Precision 2 compares the floats rounded to two decimal places.
            Assert.Equal(armia.maxPoints + armia.maxPoints - 2, armia.movementPoints, 2); // the two cells walked are not carried on
        }

        [Fact]
        public void MroczniBezwladnoscDuszyDajeRuchTylkoSwoimArmiomWSwojejTurze()
        {
            Pojedynek();
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1", "wybierz Wybory.wyborFrakcji[1] 0");
            PierwszaTura();
            var mroczna = Gracz.armieGracza[0];
            var ludzka = Tura.gracze[1].armieGracza[0];
            float mrocznej = mroczna.maxPoints, ludzkiej = ludzka.maxPoints;
            Gracz.drzewka.mroczniDrzewo[0].punkty = 2;
            mroczna.jednostki[0].liczebność = 70; // more than 63 units: the most that the second level gives
            // Two points pay for skills 13 and 14, and the two frames let the bonus reach the
            // armies.
            Naucz("mroczni", "DrzewkoMroczni0", 13, 14);
            Wykonaj("klatki 2");
            // Only the dark army gains, by 3; the human army keeps its maximum.
            Assert.Equal((mrocznej + 3, ludzkiej), (mroczna.maxPoints, ludzka.maxPoints));
            Wykonaj(NowaTura);
            Assert.Equal((mrocznej, ludzkiej), (mroczna.maxPoints, ludzka.maxPoints)); // taken back in the other player's turn
        }

        [Fact]
        public void MroczniWskrzeszajaPoleglychPoBitwieZaIchCene()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1");
            PierwszaTura();
            var drzewo = Gracz.drzewka.mroczniDrzewo[0];
            Naucz("mroczni", "DrzewkoMroczni0", 18);
            var armia = Gracz.armieGracza[0];
            (armia.jednostki[0].poziomJednostki, armia.jednostki[0].liczebność, armia.jednostki[0].frakcja) = (3, 10, 1);
            (armia.jednostki[1].poziomJednostki, armia.jednostki[1].liczebność, armia.jednostki[1].frakcja) = (2, 3, 1);
            // Guard 0's stacks are cut to 10 so that the battle ends in a win.
            foreach (var o in Object.FindObjectsOfType<NeutralArmii>().First(n => n.name == "Neutralna0").jednostkiNeutralne) if (o.poziomJednostki > 0) o.liczebność = 10;
            Wykonaj("mysz 3.5 1.5", "klatki 60", "mysz 2.5 0.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Walcz();
            Assert.Contains("Zwyciestwo", Ekran());
            Assert.True(drzewo.wskrzeszanie.activeSelf);
            Assert.Equal(1, drzewo.maxDusze); // one fallen skeleton can be raised
            int dusze = armia.jednostki.Where(o => o.poziomJednostki == 3).Sum(o => o.liczebność), zloto = Gracz.złoto;
            var sklad = armia.jednostki.Select(o => (o.poziomJednostki, o.liczebność, o.frakcja)).ToArray();
            foreach (var o in armia.jednostki) (o.poziomJednostki, o.liczebność, o.frakcja) = (1, 1, 1); // no skeletons' stack and no free slot
            Wykonaj("klik DrzewkoMroczni0.plusDusze", "klik DrzewkoMroczni0.ZaplacDusze");
            Assert.Equal(zloto, Gracz.złoto); // nowhere to raise them: nothing paid
            for (int i = 0; i < sklad.Length; i++) (armia.jednostki[i].poziomJednostki, armia.jednostki[i].liczebność, armia.jednostki[i].frakcja) = sklad[i];
            // Two clicks against a maximum of one: only one skeleton rises, and only one is paid
            // for.
            Wykonaj("klik DrzewkoMroczni0.plusDusze", "klik DrzewkoMroczni0.plusDusze", "klik DrzewkoMroczni0.ZaplacDusze");
            Assert.Equal(dusze + 1, armia.jednostki.Where(o => o.poziomJednostki == 3).Sum(o => o.liczebność));
            // Levels count from 1 and typyJednostek from 0, so the level-3 skeleton's price is
            // typyJednostek[2].koszt[1], for faction 1.
            Assert.Equal(zloto - Gracz.typy.typyJednostek[2].koszt[1], Gracz.złoto);
        }

        [Fact]
        public void LasPelneZaopatrzenieRosnieEkosystemIDajeRuchPrzezTrzyTury()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 2");
            PierwszaTura();
            var drzewo = Gracz.drzewka.lasDrzewo[0];
            Naucz("las", "DrzewkoLas0", 14);
            Wykonaj(NowaTura);
            // Read after a turn, so the +1 below comes from filling the supply.
            int ekosystem = drzewo.ekosystem;
            // The shift-click on plus fills the supply to its maximum, as the next assert checks.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskJednostki", "klawisz LeftShift", "klik Stolica0.przyciskPlus[0]", "klik Stolica0.przyciskZatwierdz[0]",
                    "klik Stolica0.wyjscieZJednostek", "klik Stolica0.przyciskWrocMain", "klatki 2");
            Assert.Equal(Gracz.maksymalneZaopatrzenie, Gracz.zaopatrzenie);
            Assert.Equal(ekosystem + 1, drzewo.ekosystem);
            Assert.True(drzewo.maxOutTimer > 0);
            Wykonaj(NowaTura);
            var armia = Gracz.armieGracza[0];
            // Each point of ecosystem adds 2 movement while the timer runs: an ecosystem of 3
            // gives maxPoints + 6.
            Assert.Equal(armia.maxPoints + drzewo.ekosystem * 2, armia.movementPoints, 2);
        }

        [Fact]
        public void LasAdaptacjaDajeBonusPoBadaniu()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 2");
            PierwszaTura();
            var drzewo = Gracz.drzewka.lasDrzewo[0];
            Naucz("las", "DrzewkoLas0", 3);
            // Skill 3 sets adaptation to 1. Buying the attack upgrade at the capital then starts
            // research, and its bonus shows after three turns.
            Assert.Equal(1, drzewo.adaptacja);
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskBudynki", "klik Stolica0.budynekUlepszen", "klik Stolica0.kupno", "klik Stolica0.przyciskWrocBudowa",
                    "klik Stolica0.przyciskWUlepszenia", "klik Stolica0.atakButton", "klik Stolica0.przyciskWrocMain");
            for (int t = 0; t < 3; t++) Wykonaj(NowaTura);
            Assert.True(drzewo.bonusAdaptacyjny[0] > 0 && drzewo.czasTrwaniaBonusu > 0);
        }

        [Fact]
        public void LasBioroznorodnoscObnizaKosztyAInzynierUlepszaTypKtoryWrocil()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 2");
            PierwszaTura();
            var drzewo = Gracz.drzewka.lasDrzewo[0];
            // The forest stacks with these counts, kept so that the test can change them.
            var j = ArmiaLasu(5, 4, 3);
            int koszt = Tura.tpy.typyJednostek[0].koszt[2];
            drzewo.punkty = 2;
            Naucz("las", "DrzewkoLas0", 8, 19);
            Wykonaj("klatki 20");
            // The price is truncated: a cost of 55 becomes (int)49.5 = 49.
            Assert.Equal((int)(koszt * 0.9), Tura.tpy.typyJednostek[0].koszt[2]); // five, four and three: balanced
            (j[0].liczebność, j[1].liczebność) = (10, 10);
            // Each change needs frames for the cost to be worked out again.
            Wykonaj("klatki 20");
            Assert.Equal(koszt, Tura.tpy.typyJednostek[0].koszt[2]); // ten, ten and three: not
            // Emptying the ents' stack and running frames before refilling it lets the engineer
            // see type 2 leave and come back, which gives poziomInz 2.
            j[2].liczebność = 0;
            Wykonaj("klatki 20");
            j[2].poziomJednostki = 3;
            j[2].liczebność = 3;
            Wykonaj("klatki 20");
            Assert.Equal(2, drzewo.poziomInz);
            int atak = Tura.tpy.typyJednostek[2].atak[2];
            Wykonaj("klik DrzewkoLas0.atakInż", "klatki 2");
            Assert.Equal(atak + 2, Tura.tpy.typyJednostek[2].atak[2]);
            // The engineer's panel closes once its upgrade is chosen.
            Assert.False(drzewo.inżyniera.activeSelf);
        }

        [Fact]
        public void LasPodwojenieKosztowIZnizkaBioroznorodnosciWracajaDoCeny()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 2");
            PierwszaTura();
            var j = ArmiaLasu(10, 3, 2);
            Naucz("las", "DrzewkoLas0", 8);
            for (int t = 0; t < 3; t++) Wykonaj(NowaTura);
            // Read after three turns, once the costs have settled.
            int koszt = Tura.tpy.typyJednostek[0].koszt[2];
            j[0].liczebność = 0; // the dryads gone: the costs double, and three and two are balanced
            Wykonaj("klatki 20");
            // Doubling and discount multiply: a cost of 40 becomes (int)(40 × 2 × 0.9) = 72.
            Assert.Equal((int)(koszt * 2 * 0.9), Tura.tpy.typyJednostek[0].koszt[2]);
            for (int t = 0; t < 3; t++) Wykonaj(NowaTura);
            j[1].liczebność = 10;
            Wykonaj("klatki 20");
            // After three more turns the doubling is over, and 0, 10 and 2 are not balanced, so
            // neither change is left.
            Assert.Equal(koszt, Tura.tpy.typyJednostek[0].koszt[2]);
        }

        [Fact]
        public void LasNowePokoleniaIIUczoneWTrakcieBonusuOddajeGoCalego()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 2");
            PierwszaTura();
            var j = ArmiaLasu(3, 3, 3);
            // Type 2 for faction 2 is the ent; its speed and initiative are read before any bonus.
            var ent = Tura.tpy.typyJednostek[2];
            (int predkosc, int inicjatywa) = (ent.predkosc[2], ent.inicjatywa[2]);
            Gracz.drzewka.lasDrzewo[0].punkty = 2;
            Naucz("las", "DrzewkoLas0", 20);
            j[2].liczebność = 0;
            Wykonaj("klatki 20");
            (j[2].poziomJednostki, j[2].liczebność) = (3, 3); // the ents come back: the first level's speed
            Wykonaj("klatki 20");
            // The ents' return under skill 20 gives the first level's +1 speed.
            Assert.Equal(predkosc + 1, ent.predkosc[2]);
            // Learning skill 21 while the bonus runs gives it back whole: after three turns, speed
            // and initiative are at their base.
            Naucz("las", "DrzewkoLas0", 21);
            for (int t = 0; t < 3; t++) Wykonaj(NowaTura);
            Assert.Equal((predkosc, inicjatywa), (ent.predkosc[2], ent.inicjatywa[2]));
        }

        [Fact]
        public void UnikalnaJednostkaBierzeStatystykiZBohatera()
        {
            Trening(1);
            PierwszaTura();
            var typ = Tura.tpy.typyJednostek[2];
            // Player 0's type 2 for faction 0 is the unique unit, whose stats come from the hero.
            Assert.Equal("Strzelec królewski", typ.nazwa[0]);
            Assert.NotEqual("Strzelec królewski", Object.FindObjectsOfType<NeutralArmii>().First().jednostkiNeutralne[2].typ.nazwa[0]); // not the neutrals' type
            Assert.Equal(8, typ.atak[0]); // the hero has no attack yet: nothing added
            Assert.Equal(40, typ.zycie[0]);
        }
    }
}
