/*
 * Checks the scripted events that each chapter adds on top of the normal map and battle rules.
 * Each test opens a chapter with Rozdzial or KolejnyRozdzial, moves the army with Wykonaj and
 * reads Tura, the scene and the Ekran() text. Events covered are an encounter that offers a choice
 * and then forces a battle, a battle that moves to a second field at a gate, scouts that march
 * every second turn, a watchtower that renews sight, chapter dialogues and an ambush. Dialogues
 * are passed with Space presses or with DoKonca before the map is used.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>The chapters' own events.</summary>
    public class WydarzeniaTests
    {
        [Fact]
        public void SpotkanieDajeWyborPotemBitweAPokonaniStraznicyOdblokowujaBudynek()
        {
            // In chapter 1, walking to 5.5 5.5 triggers the encounter, which offers options on
            // screen.
            Rozdzial(1);
            var gracz = Tura.gracze[0];
            Wykonaj("mysz 5.5 5.5", "klatki 80");
            Assert.Contains("EventJednostki.opcje[1]", Ekran());
            // Option 1 pays out, leaving 2500 gold, and still starts a battle against guards that
            // include three Adepts.
            Wykonaj("klik EventJednostki.opcje[1]", "klatki 40");
            Assert.Equal(2500, gracz.złoto);
            Assert.True(Tura.walka);
            Assert.Contains("Straznicy.Oddzial2 Adept x3", Ekran());
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 30");
            // After the win and OK, the army still stands in the zone, but no second battle may
            // start.
            Assert.False(Tura.walka); // the army still in the zone starts no battle again
            // Beating the guards unlocks unit slot 1 in the player's capital, and the event's
            // frame takes the player's colour.
            Assert.True(gracz.stolicaGracza.statsy.jednostka[1]);
            Assert.Equal(gracz.kolorGracza, Object.FindObjectOfType<EventJednostki>().ramka.color);
        }

        [Fact]
        public void SpotkaniePrzylaczenieJednostekTezZaczynaBitwe()
        {
            Rozdzial(1);
            // Option 0 must also lead straight into a battle with the guards.
            Wykonaj("mysz 5.5 5.5", "klatki 80", "klik EventJednostki.opcje[0]", "klatki 40");
            Assert.True(Tura.walka);
            Assert.Contains("Straznicy.Oddzial", Ekran());
        }

        [Fact]
        public void BitwaPrzechodziNaDrugiePoleGdyJednostkaStanieWBramie()
        {
            KolejnyRozdzial(5); // chapter VI, whose hidden capital's zone holds Sabrina's army
            // The opening dialogue is passed with Space, then the army walks up to the enemy at
            // 8.5 5.5 and starts the fight.
            Wykonaj("mysz 6.5 4.5", "klatki 80", "klawisz Space", "klatki 2", "klawisz Space", "klatki 5", "mysz 7.5 5.5", "klatki 60", "mysz 8.5 5.5", "klatki 2",
                    "klik MovementManager.doBoju", "klatki 40");
            var w = Object.FindObjectOfType<ManadzerWalki>();
            // The battle runs until a player-controlled unit stands within 2.1 of the gate cell at
            // 100.5 2.5, so a single move reaches it.
            Walcz(() => !w.obecnaJednostka.AIkontrolled && Vector3.Distance(w.obecnaJednostka.transform.position, new Vector3(100.5f, 2.5f, 0)) < 2.1f);
            Wykonaj("mysz 100.5 2.5", "klatki 60");
            // Entering the gate moves the battle to field 1: the camera goes to 105, 13, attackers
            // move above y 10 and the defenders become the gate's defenders.
            Assert.Equal(1, w.obecnePole);
            Assert.Contains("kamera @ 105 13", Ekran());
            Assert.Contains(w.armiaAtakujaca, o => o.poziomJednostki > 0 && o.transform.position.y > 10);
            Assert.All(w.armiaBroniaca, o => Assert.Equal("ObroncyBramy", o.transform.parent.name)); // the gate's defenders
        }

        [Fact]
        public void ZwiadowcyMaszerujaCoDrugaTureIZostawiajaKratke()
        {
            Rozdzial(1);
            var zwiadowcy = Object.FindObjectsOfType<NeutralArmii>().First(n => n.name == "Zwiadowcy");
            // The scouts move 2 cells in y every second turn: 4.5 at start, 6.5 after turn 1,
            // still 6.5 after turn 2 and 8.5 after turn 3.
            Assert.Equal(new Vector3(13.5f, 4.5f, 0), zwiadowcy.transform.position); // the first step comes with the map (turn 0)
            Wykonaj(NowaTura);
            Assert.Equal(new Vector3(13.5f, 6.5f, 0), zwiadowcy.transform.position);
            Wykonaj("klatki 20");
            // 20 frames after a step, the cell they left must have a terrain tile.
            Assert.Contains(Object.FindObjectsOfType<KratkaTerenu>(), k => k.transform.position == new Vector3(13.5f, 4.5f, 0)); // the cell they left
            Wykonaj(NowaTura);
            Assert.Equal(new Vector3(13.5f, 6.5f, 0), zwiadowcy.transform.position);
            Wykonaj(NowaTura);
            Assert.Equal(new Vector3(13.5f, 8.5f, 0), zwiadowcy.transform.position);
            Wykonaj("klatki 20");
            Assert.Contains(Object.FindObjectsOfType<KratkaTerenu>(), k => k.transform.position == new Vector3(13.5f, 6.5f, 0)); // the last step's too
        }

        [Fact]
        public void StraznicaOdnawiaWidokCoTure()
        {
            Rozdzial(3);
            // The fog piece over the watchtower's cell is fully transparent at start and must stay
            // so after three turns.
            var mgla = Object.FindObjectsOfType<Ciegiełka>().First(c => Vector2.Distance(c.transform.position, new Vector2(12.5f, 5.5f)) < 0.1f);
            Assert.Equal(0f, mgla.GetComponent<SpriteRenderer>().color.a);
            for (int t = 0; t < 3; t++) Wykonaj(NowaTura);
            Assert.Equal(0f, mgla.GetComponent<SpriteRenderer>().color.a); // still seen: the sight was renewed
        }

        [Fact]
        public void SabotazZaczynaSieRozmowaIMowiOKazdymOcalonymGaju()
        {
            Rozdzial(4);
            // Chapter 4 opens in a dialogue, and DoKonca runs it to its end, after which the
            // objective shows.
            Assert.Contains("DialogManadz.LduzyText: Ludzie", Ekran());
            Wykonaj(DoKonca);
            Assert.Contains("Cele.objectiveText: Zniszcz zbrojownie ludzi", Ekran());
            // One step, a new turn, then the army reaches the enemy at 10.5 2.5 and fights.
            Wykonaj("mysz 7.5 3.5", "klatki 80");
            Wykonaj(NowaTura);
            Wykonaj("mysz 9.5 3.5", "klatki 60", "mysz 10.5 2.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Walcz();
            // The grove message must wait until the battle summary has been closed with OK.
            Assert.DoesNotContain("Drugi gaj", Ekran()); // the summary first
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 80");
            Assert.Contains("DialogManadz.LduzyText: Drugi gaj", Ekran());
        }

        [Fact]
        public void ZasadzkaPoRozmowieWymuszaBitwe()
        {
            Rozdzial(4);
            Wykonaj(DoKonca);
            // Walking to 6.5 2.5 starts a bandit dialogue, and the battle waits until two Space
            // presses have passed it.
            Wykonaj("mysz 6.5 2.5", "klatki 80");
            Assert.Contains("DialogManadz.PduzyImie: Bandyta", Ekran());
            Assert.False(Tura.walka);
            Wykonaj("klawisz Space", "klatki 2", "klawisz Space", "klatki 5", "klatki 40");
            Assert.True(Tura.walka);
            Assert.Contains("Bandyci.Oddzial", Ekran());
        }
    }
}
