/*
 * Checks duels between two human players: Pojedynek loads the map, the opening clicks start the
 * first turn, and KoniecTury hands the turn over by ending it and confirming the next player's
 * start. Tests place one player's army next to the other's, then check the encounter panel, that a
 * player battle is fought without AI control, which army is removed afterwards, and the win
 * counters.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>Player against player in the duel.</summary>
    public class PojedynekTests
    {
        /// <summary>
        /// Looked up on each access, so it returns the battle manager present at that moment.
        /// </summary>
        static ManadzerWalki Walka => Object.FindObjectOfType<ManadzerWalki>();
        /// <summary>
        /// Ends the turn, confirms the next player's turn start and waits 60 frames.
        /// </summary>
        static readonly string[] KoniecTury = { "klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 60" };

        /// <summary>Ala walks to 7.5, 5.5; Olek's army comes up beside hers at 8.5, 5.5.</summary>
        static void Naprzeciw()
        {
            Pojedynek();
            // The first player walks to 7.5, 5.5 during the opening turn; after KoniecTury the
            // second player moves.
            Wykonaj("klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 60", "mysz 7.5 5.5", "klatki 80");
            Wykonaj(KoniecTury);
            Wykonaj("mysz 8.5 5.5", "klatki 80");
        }

        [Fact]
        public void KlikniecieCudzejArmiiObokOtwieraSpotkanieZamiastLaczenia()
        {
            // Olek's second army (recruited in his empty capital) comes up beside Ala's first
            Pojedynek();
            Wykonaj("klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 60", "mysz 7.5 5.5", "klatki 80");
            Wykonaj(KoniecTury);
            // The second player builds the first unit building in his capital, buys it, then moves
            // his army to 10.5, 9.5, leaving the capital empty.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica1.przyciskBudynki", "klik Stolica1.budynekJednostkaJeden", "klik Stolica1.kupno",
                    "klik Stolica1.przyciskWrocBudowa", "klik Stolica1.przyciskWrocMain", "mysz 10.5 9.5", "klatki 80");
            // Two more turn ends bring the turn back to the second player.
            Wykonaj(KoniecTury);
            Wykonaj(KoniecTury);
            // He recruits into the empty capital, which forms a second army, selects it with
            // Alpha2 and walks it next to the first player's army.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica1.przyciskJednostki", "klik Stolica1.przyciskPlus[0]", "klik Stolica1.przyciskZatwierdz[0]",
                    "klik Stolica1.wyjscieZJednostek", "klik Stolica1.przyciskWrocMain", "klawisz Alpha2", "mysz 8.5 6.5", "klatki 80");
            // numerArmii 1 confirms that the second army, not the first, is selected.
            Assert.Equal(1, Tura.movMan.aktualnaArmia.numerArmii);
            var ala = Tura.gracze[0].armieGracza[0];
            int wielkosc = ala.wielkosc();
            var ekran = Wykonaj("mysz 7.5 5.5", "klatki 2", "ekran");
            Assert.Contains("MovementManager.doBoju", ekran);
            Assert.Contains("MovementManager.liczebnikObrona[2]: " + ala.jednostki[2].liczebność, ekran);
            Assert.True(ala.aktywnosc && Tura.gracze[1].armieGracza[0].aktywnosc);
            // Both armies stay active and the first player's army keeps its size, so no merge
            // happened.
            Assert.Equal(wielkosc, ala.wielkosc());
            Wykonaj("klik MovementManager.anuluj", "klatki 2");
            Assert.DoesNotContain("MovementManager.doBoju", Ekran());
        }

        [Fact]
        public void BitwaGraczyUsuwaPokonanaArmieILiczyWygrana()
        {
            Naprzeciw();
            var ala = Tura.gracze[0].armieGracza[0];
            var olek = Tura.gracze[1].armieGracza[0];
            // Tripling the second player's units lets his side win the battle.
            foreach (var o in olek.jednostki) o.liczebność *= 3;
            Wykonaj("mysz 7.5 5.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Assert.True(Walka.walka && Walka.pvp);
            // In a player battle no unit on either side is AI controlled.
            Assert.All(Walka.armiaAtakujaca.Concat(Walka.armiaBroniaca), o => Assert.False(o.AIkontrolled));
            Walcz();
            Assert.False(ala.aktywnosc);
            Assert.True(olek.aktywnosc);
            // The win is credited to player 1.
            Assert.Equal(1, Tura.wygraneBitwy[1]);
        }

        [Fact]
        public void PoBitwieZNeutralnaBitwaGraczyUsuwaPokonanegoAtakujacego()
        {
            Pojedynek();
            // The first player fights a neutral army at 8.5, 7.5 from 7.5, 6.5 before ending the
            // turn.
            Wykonaj("klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 60", "mysz 7.5 6.5", "klatki 80",
                    "mysz 8.5 7.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 30");
            Wykonaj(KoniecTury);
            var ala = Tura.gracze[0].armieGracza[0];
            var olek = Tura.gracze[1].armieGracza[0];
            // Units above level 0 keep one man and level 0 units none, so the second player's
            // attack loses.
            foreach (var o in olek.jednostki) o.liczebność = o.poziomJednostki > 0 ? 1 : 0;
            Wykonaj("mysz 8.5 6.5", "klatki 80", "mysz 7.5 6.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Assert.True(Walka.walka && Walka.pvp);
            Walcz();
            Assert.True(ala.aktywnosc); // the winner, not the neutral's old attacker
            Assert.False(olek.aktywnosc);
        }

        [Fact]
        public void PokonanieZalogiStolicyDajeWygrana()
        {
            Pojedynek();
            Wykonaj("klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 60", "mysz 7.5 5.5", "klatki 80");
            Wykonaj(KoniecTury);
            Wykonaj(KoniecTury);
            // Two turn ends return to the first player, whose tripled units win against the
            // garrison.
            foreach (var o in Tura.gracze[0].armieGracza[0].jednostki) o.liczebność *= 3;
            Wykonaj("mysz 9.5 6.5", "klatki 80");
            Assert.Contains("MovementManager.doBoju", Ekran()); // Olek's garrison meets her in his capital's zone
            Wykonaj("klik MovementManager.doBoju", "klatki 40");
            Walcz();
            var ekran = Ekran();
            // The victory panel marks player 0 as the winner with one battle won.
            Assert.Contains("TurnAndGame.ktoWygral[0]: Wygrany", ekran);
            Assert.Contains("TurnAndGame.bitwy[0]: 1", ekran);
        }
    }
}
