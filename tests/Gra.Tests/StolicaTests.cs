/*
 * Tests the capital's panels by playing button sequences, then checking player 0's resources, the
 * capital's state and screen text. Buduj holds the whole build route: open the capital, open its
 * building list, pick a building, buy it, and back out twice. Tests follow it with NowaTura when
 * the effect only shows once a turn has passed. Gracz and Tura are looked up on every access, so
 * each test reads the game it started itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>The capital: its panels, buildings, recruits, exchange, research, market and zone.</summary>
    public class StolicaTests
    {
        /// <summary>
        /// The two back clicks close the building list and then the capital, so the next command
        /// starts from the map.
        /// </summary>
        static string[] Buduj(string budynek) =>
            new[] { "klik MovementManager.homeKey", "klik Stolica0.przyciskBudynki", "klik Stolica0." + budynek, "klik Stolica0.kupno", "klik Stolica0.przyciskWrocBudowa", "klik Stolica0.przyciskWrocMain" };
        static MenadzerGracza Gracz => Tura.gracze[0];

        [Fact]
        public void KlikniecieWlasnejStolicyOtwieraPanelICudzejNie()
        {
            Pojedynek();
            PierwszaTura();
            // A click on its own capital opens the panel and starts music track 4.
            Assert.Contains("Stolica0.przyciskWrocMain", Wykonaj("mysz 2.9 2.9", "ekran"));
            Assert.True(Object.FindObjectOfType<MusicManadzer>().muzyka[4].isPlaying);
            Assert.DoesNotContain("Stolica0.przyciskWrocMain", Wykonaj("klik Stolica0.przyciskWrocMain", "ekran"));
            // Clicking the other player's capital at 10 6 opens nothing, and the interface mode
            // stays off.
            Assert.DoesNotContain("Stolica1.przyciskWrocMain", Wykonaj("mysz 10 6", "ekran"));
            Assert.False(Tura.movMan.interfejsOn);
        }

        [Fact]
        public void BudynekPokazujeOpisBudujeSieRazNaTureIDajePrzychod()
        {
            Trening(0);
            // Option 1 is picked for player 0 before the game starts; the iron income and the
            // bonus checks rely on that choice.
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1");
            PierwszaTura();
            var ekran = Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskBudynki", "klik Stolica0.budynekNaZloto", "ekran");
            Assert.Contains("Stolica0.nazwa: Skarbiec", ekran);
            Assert.Contains("Stolica0.kosztZloto: 1500", ekran);
            // The treasury is bought, and a second purchase in the same turn is refused, leaving
            // 500 gold, 5 wood and 5 iron and the unit building unbuilt.
            Wykonaj("klik Stolica0.kupno", "klik Stolica0.budynekJednostkaJeden", "klik Stolica0.kupno");
            Assert.Equal((500, 5, 5), (Gracz.złoto, Gracz.drewno, Gracz.zelazo));
            Assert.False(Gracz.stolicaGracza.statsy.jednostka[0]);
            Wykonaj("klik Stolica0.przyciskWrocBudowa", "klik Stolica0.przyciskWrocMain");
            Wykonaj(NowaTura);
            Assert.Equal(7, Gracz.zelazo); // Mroczni treasury: +2 iron a turn
            Wykonaj(Buduj("budynekJednostkaTrzy")); // 2500 gold: too little
            Assert.False(Gracz.stolicaGracza.statsy.jednostka[2]);
            Wykonaj(Buduj("budynekNaZaopatrzenie"));
            Wykonaj(NowaTura);
            // The supply building raises the supply cap to 40 only after the turn ends.
            Assert.Equal(40, Gracz.maksymalneZaopatrzenie);
        }

        [Fact]
        public void RekrutacjaDolaczaDoGarnizonuZaZlotoLudnoscIZaopatrzenie()
        {
            Trening(0);
            PierwszaTura();
            Wykonaj(Buduj("budynekJednostkaJeden"));
            Wykonaj(NowaTura);
            var garnizon = Gracz.armieGracza[0];
            // Snapshots are taken before recruiting, so every check below is a difference: two
            // recruits cost 200 gold, 100 each, and take 2 population.
            int wielkosc = garnizon.wielkosc(), zloto = Gracz.złoto, suma = Tura.sumyJednostek[0], ludnosc = Gracz.drzewka.ludzieDrzewo[0].ludnosc;
            // Row 1 gets a plus click too, but only row 0 is confirmed, so just its 2 units join
            // the garrison.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskJednostki", "klik Stolica0.przyciskPlus[1]", "klik Stolica0.przyciskPlus[0]",
                    "klik Stolica0.przyciskPlus[0]", "klik Stolica0.przyciskZatwierdz[0]");
            Assert.Equal(wielkosc + 2, garnizon.wielkosc());
            Assert.Single(garnizon.jednostki, o => o.poziomJednostki == 1); // joined to the stack, not to a free slot
            Assert.Equal(zloto - 200, Gracz.złoto);
            Assert.Equal(ludnosc - 2, Gracz.drzewka.ludzieDrzewo[0].ludnosc);
            Assert.Equal(suma + 2, Tura.sumyJednostek[0]);
            // Shift with plus fills the row to the largest count the limits allow.
            Wykonaj("klawisz LeftShift", "klik Stolica0.przyciskPlus[0]");
            Assert.Equal(8, Gracz.stolicaGracza.liczbaJednostki[0]); // supply 22/30 at one a unit
            // After those units are confirmed, the next plus has no supply left and the count
            // stays 0.
            Wykonaj("klik Stolica0.przyciskZatwierdz[0]", "klik Stolica0.przyciskPlus[0]");
            Assert.Equal(0, Gracz.stolicaGracza.liczbaJednostki[0]);
        }

        [Fact]
        public void ShiftMinusOddajeDarmowychRekrutowWykorzystanychWWyborze()
        {
            Trening(1);
            PierwszaTura();
            // The skill point is set directly so that skill 4 can be learned; the mandat button
            // then provides the free recruits read into darmowi.
            Gracz.drzewka.ludzieDrzewo[0].punkty = 1;
            Naucz("ludzie", "DrzewkoLudzi0", 4);
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.mandat", "klik Drzewka.ludzie");
            int darmowi = Gracz.stolicaGracza.freeJeden;
            // Two plus clicks use up two free recruits before any gold is charged.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskJednostki", "klik Stolica0.przyciskPlus[0]", "klik Stolica0.przyciskPlus[0]");
            Assert.Equal(darmowi - 2, Gracz.stolicaGracza.freeJeden);
            // Shift with minus returns every chosen recruit, restoring the free count in full.
            Wykonaj("klawisz LeftShift", "klik Stolica0.przyciskMinus[0]");
            Assert.Equal(darmowi, Gracz.stolicaGracza.freeJeden);
        }

        [Fact]
        public void PopulacjaLudziOgraniczaKazdyPoziomJegoWlasnaLiczba()
        {
            Trening(1);
            PierwszaTura();
            Wykonaj(Buduj("budynekJednostkaDwa"));
            Wykonaj(NowaTura);
            // Population is forced to 3; four plus clicks on the tier-2 row stop at 2.
            Gracz.drzewka.ludzieDrzewo[0].ludnosc = 3;
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskJednostki");
            for (int i = 0; i < 4; i++) Wykonaj("klik Stolica0.przyciskPlus[1]");
            Assert.Equal(2, Gracz.stolicaGracza.liczbaJednostki[1]);
        }

        [Fact]
        public void InformacjaPokazujeStatystykiZBonusemFrakcji()
        {
            Trening(0);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 1");
            PierwszaTura();
            var ekran = Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskJednostki", "klik Stolica0.przyciskInfo[1]", "ekran");
            int bonus = Gracz.drzewka.mroczniDrzewo[0].bonus;
            Assert.True(bonus > 0);
            Assert.Contains("Stolica0.infoNazwa: Ogar", ekran);
            // The attack shown is the base 4 plus the faction's tree bonus, while life shows 18.
            Assert.Contains("Stolica0.infoAtak: " + (4 + bonus), ekran);
            Assert.Contains("Stolica0.infoZycie: 18", ekran);
        }

        [Fact]
        public void WymianaPrzenosiZasobyWedlugKursuANieWiecejNizGraczMa()
        {
            Trening(1);
            PierwszaTura();
            // Gold is chosen to give and crystals to get; two big-plus clicks ask for 2 crystals.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskSurowce", "klik Stolica0.zlotoPrzed", "klik Stolica0.KrysztalyPo",
                    "klik Stolica0.plusDuzy", "klik Stolica0.plusDuzy");
            Assert.Contains("Stolica0.zaCosPo: 2", Ekran());
            Wykonaj("klik Stolica0.potwierdzenieWymiany");
            // One confirm applies the rate, leaving 9000 gold and 12 crystals.
            Assert.Equal((9000, 12), (Gracz.złoto, Gracz.krysztaly));
            Wykonaj("klik Stolica0.JasnostalPrzed", "klik Stolica0.DrewnoPo");
            // Six big-plus clicks ask for more jasnostal than the player has; the exchange takes
            // all of it and no more.
            for (int i = 0; i < 6; i++) Wykonaj("klik Stolica0.plusDuzy");
            Wykonaj("klik Stolica0.potwierdzenieWymiany");
            Assert.Equal((0, 55), (Gracz.jasnostal, Gracz.drewno)); // two for one
        }

        [Fact]
        public void BadanieTrwaTrzyTuryIPodnosiAtak()
        {
            Trening(1);
            PierwszaTura();
            int atak = Tura.tpy.typyJednostek[0].atak[0];
            Wykonaj(Buduj("budynekUlepszen"));
            // Starting the attack research charges gold at once, leaving 8000 after the building
            // and the research.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskWUlepszenia", "klik Stolica0.atakButton", "klik Stolica0.przyciskWrocMain");
            Assert.Equal(8000, Gracz.złoto);
            Wykonaj(NowaTura);
            Wykonaj(NowaTura);
            // After two turns the attack is unchanged; the third turn adds 3.
            Assert.Equal(atak, Tura.tpy.typyJednostek[0].atak[0]);
            Wykonaj(NowaTura);
            Assert.Equal(atak + 3, Tura.tpy.typyJednostek[0].atak[0]);
            Assert.Contains("Stolica0.atakButton.napis: Lvl 1", Wykonaj("klik MovementManager.homeKey", "ekran"));
        }

        [Fact]
        public void SkroconeBadanieLasuNieZaczynaSieOdNowaPoPonownymKliknieciu()
        {
            Trening(1);
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 2");
            PierwszaTura();
            ArmiaLasu(5, 4, 3); // balanced
            Gracz.drzewka.lasDrzewo[0].punkty = 2;
            // Two points are set directly so that skills 8 and 9 can be learned; together with the
            // balanced Las army, they shorten the research.
            Naucz("las", "DrzewkoLas0", 8, 9);
            Wykonaj("klatki 2");
            Wykonaj(Buduj("budynekUlepszen"));
            int atak = Tura.tpy.typyJednostek[0].atak[2];
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskWUlepszenia", "klik Stolica0.atakButton", "klik Stolica0.przyciskWrocMain");
            Wykonaj(NowaTura);
            // The timer must show 2 turns left, not restart, after the button is clicked again
            // while the research runs.
            Assert.Contains("Stolica0.czasBadan[0] = 2", Wykonaj("klik MovementManager.homeKey", "klik Stolica0.atakButton", "klatki 1", "ekran")); // clicked again while it runs
            Wykonaj("klik Stolica0.przyciskWrocMain");
            Wykonaj(NowaTura);
            Assert.Equal(atak + 3, Tura.tpy.typyJednostek[0].atak[2]); // two turns in all
        }

        [Fact]
        public void WolnyRynekCudzejStolicyNieLosujeWTurzeGracza()
        {
            Pojedynek();
            Wykonaj("wybierz Wybory.wyborFrakcji[0] 0", "wybierz Wybory.wyborFrakcji[1] 0");
            PierwszaTura();
            // Only player 0 learns skill 20, so no result popup may appear on the other capital
            // during player 0's turn.
            Naucz("ludzie", "DrzewkoLudzi0", 20);
            Wykonaj("klatki 2");
            Assert.DoesNotContain("Stolica1.popy", Ekran());
        }

        [Fact]
        public void WolnyRynekLosujeWynikGdyLicznikDobiegnieKonca()
        {
            Trening(0);
            PierwszaTura();
            Wykonaj("klik Drzewka.ludzie", "klik DrzewkoLudzi0.umiejetnosci[20]", "klik DrzewkoLudzi0.potwierdzenie", "klik Drzewka.ludzie");
            // Right after skill 20 is learned, the market timer shows 3 turns; its result popup
            // appears after the third NowaTura and not before.
            Assert.Contains("Stolica0.licznikR: Pozostało: 3 Tur", Wykonaj("klik MovementManager.homeKey", "klik Stolica0.wolnyRynek", "ekran"));
            Wykonaj("klik Stolica0.wyjscieRynek", "klik Stolica0.przyciskWrocMain");
            Wykonaj(NowaTura);
            Wykonaj(NowaTura);
            Assert.DoesNotContain("popy[0].tekst", Ekran());
            Wykonaj(NowaTura);
            Assert.Contains("Stolica0.popy[0].tekst: Zwi", Ekran());
        }

        [Fact]
        public void BudynkiStartoweSaZbudowaneOdPoczatku()
        {
            Trening(1);
            PierwszaTura();
            var s = Gracz.stolicaGracza;
            Assert.True(s.statsy.wymianaZasobow && s.statsy.jednostka[0] && !s.statsy.jednostka[1]);
            // licznikRazy of the first three buildings is 1, 0, 1, matching the two built at the
            // start: the exchange and the tier-1 building.
            Assert.Equal(new[] { 1, 0, 1 }, s.doZbudowania.Take(3).Select(b => b.licznikRazy));
        }

        [Fact]
        public void BezArmiiWStrefieRekrutciTworzaNowaArmie()
        {
            Trening(1);
            PierwszaTura();
            // At first the starting army is the capital zone's army; after it walks to 6.5 3.5 the
            // zone is empty.
            Assert.Same(Gracz.armieGracza[0], Gracz.stolicaGracza.strefa.armiaWStrefie);
            Wykonaj("mysz 6.5 3.5", "klatki 60");
            Assert.False(Gracz.stolicaGracza.strefa.armiaJest);
            Wykonaj(NowaTura);
            // With no army in the zone, a single confirmed recruit becomes a new army of size 1 at
            // 3.5 4.5, and it is taken as the zone's army.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskJednostki", "klik Stolica0.przyciskPlus[0]", "klik Stolica0.przyciskZatwierdz[0]",
                    "klik Stolica0.przyciskWrocMain", "klatki 2");
            var nowa = Gracz.armieGracza[1];
            Assert.True(nowa.aktywnosc);
            Assert.Equal(1, nowa.wielkosc());
            Assert.Contains("Armia0.1 @ 3.5 4.5", Ekran());
            Assert.Same(nowa, Gracz.stolicaGracza.strefa.armiaWStrefie);
        }
    }
}
