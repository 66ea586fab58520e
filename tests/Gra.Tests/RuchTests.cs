/*
 * Plays a loaded training or duel map through Rozgrywka's typed commands (world clicks, button
 * clicks, key presses, frame counts) and then reads scene objects and screen text to check army
 * movement, camera jumps and scrolling, the army panel, merging armies and fog of war. Each test
 * starts its own game with Trening or Pojedynek followed by PierwszaTura, so no test relies on
 * another's state. Every action is followed by a "klatki" count, because moves, camera jumps and
 * panels only show their effect after the game has run those frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>Moving and managing armies, the camera and the fog of war.</summary>
    public class RuchTests
    {
        /// <summary>
        /// Only x and y are compared, because the implicit Vector3-to-Vector2 conversion drops z.
        /// 0.02 is the tolerance for a position reached by stepwise movement.
        /// </summary>
        static bool Blisko(Vector3 a, float x, float y) => Vector2.Distance(a, new Vector2(x, y)) < 0.02f;

        /// <summary>
        /// The army clicks a reachable point and is checked both mid-walk and on arrival. A click
        /// at 3.5 10.5 then leaves the army and its points unchanged, and a PlayerControll object
        /// is found at that point 100 frames later.
        /// </summary>
        [Fact]
        public void KlikniecieKratkiWZasieguPrzesuwaArmieIOdejmujePunkty()
        {
            Trening(2);
            PierwszaTura();
            var armia = Tura.gracze[0].armieGracza[0];
            Wykonaj("mysz 3.5 6.5", "klatki 10");
            Assert.NotNull(Object.FindObjectOfType<Znacznik>());
            // Ten frames in, the army is still between its start and the target, and the marker is
            // shown while it walks.
            Assert.True(armia.transform.position.y > 3.6f && armia.transform.position.y < 6.4f);
            // The third argument is decimal precision: movement points are a float compared to two
            // places, and they are already reduced to 3 while the army is still on its way.
            Assert.Equal(3, armia.movementPoints, 2);
            Wykonaj("klatki 60");
            Assert.True(Blisko(armia.transform.position, 3.5f, 6.5f));
            // Once the army arrives, the marker is gone and the movement bar on screen shows the
            // same 3.
            Assert.Null(Object.FindObjectOfType<Znacznik>());
            Assert.Contains("TurnAndGame.movementBar = 3", Ekran());
            Wykonaj("mysz 3.5 10.5", "klatki 30");
            Assert.False(armia.isMoving);
            Assert.True(Blisko(armia.transform.position, 3.5f, 6.5f));
            Assert.Equal(3, armia.movementPoints, 2);
            Wykonaj("klatki 100");
            var zwiadowca = Object.FindObjectOfType<PlayerControll>();
            Assert.True(Blisko(zwiadowca.transform.position, 3.5f, 10.5f));
        }

        /// <summary>
        /// Walks the army, then checks where each selection button puts the camera: the capital at
        /// 3.5 3.5, the listed building at 7.5 7.5, and the army at 6.5 7.5.
        /// </summary>
        [Fact]
        public void WyborArmiiStolicyIWioskiPrzenosiKamere()
        {
            Trening(2);
            PierwszaTura();
            // After the army walks to 6.5 7.5, a click on the neighbouring 7.5 7.5 must leave the
            // MovementManager.budynek button on screen.
            Wykonaj("mysz 6.5 7.5", "klatki 80", "mysz 7.5 7.5", "klatki 2");
            Assert.Contains("MovementManager.budynek", Ekran());
            Wykonaj("klik MovementManager.homeKey", "klatki 1");
            Assert.Contains("kamera @ 3.5 3.5", Ekran());
            Assert.True(Tura.wszystkieStolice[0].PanelStolicy.activeSelf);
            // The capital panel is closed first; otherwise the building button would be pressed
            // while the panel is still up.
            Wykonaj("klik Stolica0.przyciskWrocMain", "klik MovementManager.budynek", "klatki 1");
            Assert.Contains("kamera @ 7.5 7.5", Ekran());
            // With a single building listed, the next-building button leaves the camera where it
            // was.
            Wykonaj("klik MovementManager.kolejnyBudynek", "klatki 1");
            Assert.Contains("kamera @ 7.5 7.5", Ekran());
            Wykonaj("klawisz Alpha1", "klatki 1");
            Assert.Contains("kamera @ 6.5 7.5", Ekran());
            // The hot button for army slot 0 moves the camera like Alpha1 and also sets the army's
            // obecnie flag.
            Wykonaj("klik MovementManager.homeKey", "klik Stolica0.przyciskWrocMain", "klik MovementManager.goracePrzyciski[0]", "klatki 1");
            Assert.Contains("kamera @ 6.5 7.5", Ekran());
            Assert.True(Tura.gracze[0].armieGracza[0].obecnie);
        }

        [Fact]
        public void KameraJedzieStrzalkamiWGranicachMapyIDoMyszyPoPrawymPrzycisku()
        {
            Trening(0);
            PierwszaTura();
            var kontrola = Object.FindObjectOfType<KameraControl>();
            float x = kontrola.transform.position.x;
            Wykonaj("klawisz RightArrow", "klawisz RightArrow");
            // Each arrow press is one frame moving the camera 8 units a second, so two presses add
            // 2 * 8 * Time.deltaTime to x; this holds only if both frames have the same deltaTime.
            Assert.Equal(x + 2 * 8 * Time.deltaTime, kontrola.transform.position.x, 3);
            // Forty left presses run past the map's edge, and x is expected to end held at exactly
            // 0.
            for (int i = 0; i < 40; i++) Wykonaj("klawisz LeftArrow");
            Assert.Equal(0, kontrola.transform.position.x, 3);
            Wykonaj("klik MovementManager.homeKey", "klawisz UpArrow");
            Assert.Equal(3.5f, kontrola.transform.position.y, 3);
            // The right mouse button with the pointer over 9.3 8.2 sends the camera there; after
            // 20 frames it only has to be within one unit.
            Wykonaj("klik Stolica0.przyciskWrocMain", "nad 9.3 8.2", "klawisz Mouse1", "klatki 20");
            Assert.True(Vector2.Distance(kontrola.transform.position, new Vector2(9.3f, 8.2f)) < 1f);
            // The main camera sits on a 1/16-unit grid derived from the control's position; for
            // example, x 9.3 gives Round(148.8) / 16 = 149 / 16 = 9.3125.
            var obraz = Camera.main.transform.position;
            Assert.Equal(Mathf.Round(kontrola.transform.position.x * 16) / 16, obraz.x);
            Assert.Equal(Mathf.Round(kontrola.transform.position.y * 16) / 16, obraz.y);
        }

        [Fact]
        public void PanelArmiiZamieniaLaczyDzieliIZmieniaNazwe()
        {
            Trening(0);
            PierwszaTura();
            // j is the army's live array, so later assertions read the effect of panel clicks on
            // it directly.
            var j = Tura.gracze[0].armieGracza[0].jednostki;
            int piechurzy = j[2].liczebność;
            Wykonaj("mysz 3.5 3.5", "klatki 2");
            Assert.Contains("PanelArmii.opisOddzialu[2]: (" + piechurzy + ") Piechur", Ekran());
            // Clicking slot 2 and then the empty slot 4 moves the whole stack across.
            Wykonaj("klik PanelArmii.oddzial[2]", "klik PanelArmii.oddzial[4]", "klatki 1");
            Assert.Contains("PanelArmii.opisOddzialu[4]: (" + piechurzy + ") Piechur", Ekran());
            // The first empty slot is found before the split, because that is where the split-off
            // part must land.
            int wolny = System.Array.FindIndex(j, o => o.poziomJednostki == 0);
            // LeftShift turns the click on slot 4 into a split; two plus clicks set 2, and after
            // confirming, 2 stay in slot 4 and the rest go to the free slot. For example, 10
            // infantry become 2 and 8.
            Wykonaj("klawisz LeftShift", "klik PanelArmii.oddzial[4]", "klik PanelArmii.plus", "klik PanelArmii.plus", "klatki 1", "klik PanelArmii.potwierdzenie", "klatki 1");
            Assert.Equal(2, j[4].liczebność);
            Assert.Equal(piechurzy - 2, j[wolny].liczebność);
            Assert.Equal(1, j[wolny].poziomJednostki);
            // Clicking the split-off stack and then slot 4 merges them, restoring the full count
            // and returning the freed slot to tier 0.
            Wykonaj("klik PanelArmii.oddzial[" + wolny + "]", "klik PanelArmii.oddzial[4]", "klatki 1");
            Assert.Equal(piechurzy, j[4].liczebność);
            Assert.Equal(0, j[wolny].poziomJednostki);
            // The typed name is stored on the army, and closing with iks turns the interface mode
            // off, so the close button itself disappears from the screen.
            Wykonaj("wpisz PanelArmii.wpisywanie Legion", "klik PanelArmii.iks", "klatki 1");
            Assert.Equal("Legion", Tura.gracze[0].armieGracza[0].nazwaArmii);
            Assert.False(Tura.movMan.interfejsOn);
            Assert.DoesNotContain("PanelArmii.iks", Ekran());
        }

        [Fact]
        public void KlikniecieWlasnejArmiiObokLaczyZNiaObecna()
        {
            Trening(0);
            PierwszaTura();
            // Walks the army to 5.5 6.5, builds the tier-1 building, ends the turn, and recruits
            // two units in the capital; with the first army away, they form a second army.
            Wykonaj("mysz 5.5 6.5", "klatki 80", "klik MovementManager.homeKey", "klik Stolica0.przyciskBudynki", "klik Stolica0.budynekJednostkaJeden",
                    "klik Stolica0.kupno", "klik Stolica0.przyciskWrocBudowa", "klik Stolica0.przyciskWrocMain", "klik TurnAndGame.Koniec", "klatki 2",
                    "klik TurnAndGame.poczatekTuryOk", "klik MovementManager.homeKey", "klik Stolica0.przyciskJednostki", "klik Stolica0.przyciskPlus[0]",
                    "klik Stolica0.przyciskPlus[0]", "klik Stolica0.przyciskZatwierdz[0]", "klik Stolica0.wyjscieZJednostek", "klik Stolica0.przyciskWrocMain", "klatki 2");
            var armie = Tura.gracze[0].armieGracza;
            Assert.True(armie[1].aktywnosc);
            int wielkosc = armie[0].wielkosc();
            armie[1].jednostki[0].frakcja = 2; // recruits of another faction, as an event's units join an army (Armia.dodajJednostke)
            // Only faction-0 tier-1 units are summed, so the unchanged total below shows the other
            // faction's recruits were not folded into this stack.
            int ludzie = armie[0].jednostki.Where(o => o.poziomJednostki == 1 && o.frakcja == 0).Sum(o => o.liczebność);
            // Alpha2 selects the second army, walks it to 4.5 6.5 beside the first, and then
            // clicks the first at 5.5 6.5 to join it.
            Wykonaj("klawisz Alpha2", "mysz 4.5 6.5", "klatki 60", "mysz 5.5 6.5", "klatki 2");
            Assert.False(armie[1].aktywnosc);
            Assert.Equal(wielkosc + 2, armie[0].wielkosc());
            Assert.Equal(ludzie, armie[0].jednostki.Where(o => o.poziomJednostki == 1 && o.frakcja == 0).Sum(o => o.liczebność));
            Assert.Contains(armie[0].jednostki, o => o.poziomJednostki == 1 && o.frakcja == 2 && o.liczebność == 2); // a stack of their own
            // After the merge, the surviving first army is the selected one.
            Assert.Same(armie[0], Tura.movMan.aktualnaArmia);
        }

        [Fact]
        public void MglaOdkrywaWidzianeIZakrywaJePoDwochTurach()
        {
            Trening(0);
            PierwszaTura();
            // Finds the fog tile centred on the given point; First throws if none matches, which
            // fails the test.
            Ciegiełka Mgla(float x, float y) => Object.FindObjectsOfType<Ciegiełka>().First(c => Blisko(c.transform.position, x, y));
            Wykonaj("klatki 12");
            // Alpha 0 is a fully uncovered tile next to the capital; alpha 1 is a tile never seen.
            Assert.Equal(0f, Mgla(4.5f, 4.5f).samaSiebie.color.a);
            Assert.Equal(1f, Mgla(14.5f, 10.5f).samaSiebie.color.a);
            Wykonaj("mysz 8.5 3.5", "klatki 80");
            // Three turns: in the first two the army walks north along x 10.5 to y 6.5 and then
            // 9.5, and in the third it stays, so the area around its old spot at 8.5 3.5 has been
            // left behind for two turns.
            for (int i = 0; i < 3; i++) Wykonaj("klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", i < 2 ? "mysz 10.5 " + (6.5 + 3 * i) : "klatki 1", "klatki 80");
            // Fog that covers a seen tile again uses alpha 0.8, not the full 1 of unseen ground.
            Assert.Equal(0.8f, Mgla(9.5f, 1.5f).samaSiebie.color.a);
            Assert.Equal(0f, Mgla(2.5f, 2.5f).samaSiebie.color.a);
            Assert.Equal(0f, Mgla(10.5f, 10.5f).samaSiebie.color.a);
        }

        [Fact]
        public void WrogaArmiaWeMgleJestUkrytaANajechanaPokazujeSklad()
        {
            Pojedynek();
            PierwszaTura();
            Assert.DoesNotContain("Armia1.0", Ekran());
            // The player's army approaches over two turns with clicks at 6.5 3.5 and 7.5 4.5;
            // before that, Armia1.0 is absent from the screen.
            Wykonaj("mysz 6.5 3.5", "klatki 80", "klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 60",
                    "mysz 7.5 4.5", "klatki 80", "klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 12");
            Assert.Contains("Armia1.0 @ 7.5 4.5", Ekran());
            var wrog = Tura.gracze[1].armieGracza[0].jednostki;
            var ekran = Wykonaj("nad 7.5 4.5", "klatki 1", "ekran");
            // Hovering the enemy shows each stack as the text movMan.przedziałyLiczbowe returns
            // for its count.
            Assert.Contains("MovementManager.przedziałyArmii[2]: " + Tura.movMan.przedziałyLiczbowe(wrog[2].liczebność), ekran);
            // Hovering a point with no army shows no stack lines.
            Assert.DoesNotContain("przedziałyArmii", Wykonaj("nad 1.5 1.5", "klatki 1", "ekran"));
        }

        [Fact]
        public void AnulowanieSpotkaniaOtwartegoKliknieciemNieCofaSkonczonegoRuchu()
        {
            Pojedynek();
            PierwszaTura();
            Wykonaj("mysz 6.5 3.5", "klatki 80", "klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 60",
                    "mysz 7.5 4.5", "klatki 80", "klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 12");
            var armia = Tura.gracze[0].armieGracza[0];
            // Clicking the enemy's point opens the encounter dialog with MovementManager.doBoju
            // instead of starting a fight.
            Assert.Contains("MovementManager.doBoju", Wykonaj("mysz 7.5 4.5", "klatki 2", "ekran"));
            Wykonaj("klik MovementManager.anuluj", "klatki 2");
            // Cancelling keeps the army's 6 points, so the step to 5.5 3.5 that follows costs one:
            // 6 - 1 = 5.
            Assert.Equal(6, armia.movementPoints, 2);
            Wykonaj("mysz 5.5 3.5", "klatki 60");
            Assert.True(Blisko(armia.transform.position, 5.5f, 3.5f));
            Assert.Equal(5, armia.movementPoints, 2);
        }
    }
}
