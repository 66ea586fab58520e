/*
 * Exercises neutral armies on the map and the tactical battle that starts when an army reaches
 * one. Games come from Trening, Rozdzial or Uruchom, an encounter opens by walking next to a guard
 * and clicking it, and Bitwa confirms the fight with doBoju. Walcz advances the battle, with or
 * without a condition, after which the tests read ManadzerWalki for unit placement, turn order,
 * defence, healing and the outcome. Silnik.wyjatki collects exceptions, so several tests check
 * that a click on an empty battle cell raised none. The later tests cover map follow-ups: a freed
 * cell, an unlocked building, a lost army, a wandering invader, a threat zone and a scripted
 * scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>Neutral armies and the tactical battle.</summary>
    public class WalkaTests
    {
        /// <summary>
        /// Looked up again on each use, so it sees the battle manager as it stands at that moment.
        /// </summary>
        static ManadzerWalki Walka => Object.FindObjectOfType<ManadzerWalki>();
        /// <summary>
        /// First throws if no neutral army has that name.
        /// </summary>
        static NeutralArmii Neutralna(string nazwa) => Object.FindObjectsOfType<NeutralArmii>().First(n => n.name == nazwa);

        /// <summary>Oblezenie: the army walks next to the small guard at 2.5, 0.5 and opens the encounter.</summary>
        static void Spotkanie(int ziarno = 1)
        {
            Trening(1, ziarno);
            PierwszaTura();
            Wykonaj("mysz 3.5 1.5", "klatki 60", "mysz 2.5 0.5", "klatki 2");
        }

        /// <summary>
        /// Builds on Spotkanie with the same seed, then confirms the fight and waits 40 frames for
        /// the field to be set up.
        /// </summary>
        static void Bitwa(int ziarno = 1)
        {
            Spotkanie(ziarno);
            Wykonaj("klik MovementManager.doBoju", "klatki 40");
        }

        [Fact]
        public void NeutralnaArmiaPowstajeZZaopatrzeniaIRosnieCoPiataTure()
        {
            Trening(1);
            PierwszaTura();
            var n = Neutralna("Neutralna1");
            var zywe = n.jednostkiNeutralne.Where(o => o.poziomJednostki > 0).ToArray();
            Assert.NotEmpty(zywe);
            // Living stacks are those with a level above 0. Their total supply cost must lie
            // between 1 and 30.
            Assert.InRange(zywe.Sum(o => o.liczebność * o.typ.zaopatrzenie[o.frakcja]), 1, 30);
            Assert.All(zywe, o => Assert.Equal(n.numerek, o.frakcja));
            var przed = zywe.Select(o => o.liczebność).ToArray();
            while (Tura.aktualnaTura < 10) Wykonaj(NowaTura);
            Assert.All(zywe.Zip(przed), p => Assert.True(p.First.liczebność > p.Second));
        }

        [Fact]
        public void MalaNeutralnaArmiaDajePolowieTrzeciemuOddzialowiAResztePozostalymPoRowno()
        {
            Trening(2); // Zwiad: the village's guard has 10 supply
            PierwszaTura();
            // The third living stack gets 5, and the other two get 2 each.
            Assert.Equal(new[] { 2, 2, 5 }, Neutralna("Neutralna0").jednostkiNeutralne.Where(o => o.poziomJednostki > 0).Select(o => o.liczebność));
        }

        [Fact]
        public void NajechanieIKlikniecieNeutralnejPokazujaSkladISpotkanieAAnulujZamyka()
        {
            Trening(1);
            PierwszaTura();
            // Hovering over the guard shows its first slot's range without any click.
            Assert.Contains("MovementManager.przedziałyArmii[0]: 1 - 3", Wykonaj("nad 2.5 0.5", "klatki 1", "ekran"));
            Wykonaj("mysz 2.5 0.5", "klatki 2");
            Assert.DoesNotContain("MovementManager.doBoju", Ekran());
            Wykonaj("mysz 3.5 1.5", "klatki 60", "mysz 2.5 0.5", "klatki 2");
            var ekran = Ekran();
            Assert.Contains("MovementManager.doBoju", ekran);
            Assert.Contains("MovementManager.liczebnikObrona[0]: " + Neutralna("Neutralna0").jednostkiNeutralne[0].liczebność, ekran);
            Wykonaj("klik MovementManager.anuluj", "klatki 2");
            Assert.DoesNotContain("MovementManager.doBoju", Ekran());
            Assert.False(Tura.movMan.interfejsOn);
        }

        [Fact]
        public void WalkaStawiaObieStronyNaPoluIUkladaInicjatywe()
        {
            Bitwa();
            var w = Walka;
            // The battle flag and the battle UI must both be on, and the camera moves to the
            // battle field's centre at 105, 3.
            Assert.True(w.walka && Tura.movMan.UIwalki.activeSelf);
            Assert.Contains("kamera @ 105 3", Ekran());
            for (int i = 0; i < 5; i++)
            {
                // Only occupied slots are placed. Attackers stand in column 101.5 and defenders in
                // column 108.5, with row 0.5 + slot index.
                if (w.armiaAtakujaca[i].poziomJednostki > 0) Assert.Equal(new Vector2(101.5f, 0.5f + i), (Vector2)w.armiaAtakujaca[i].transform.position);
                if (w.armiaBroniaca[i].poziomJednostki > 0) Assert.Equal(new Vector2(108.5f, 0.5f + i), (Vector2)w.armiaBroniaca[i].transform.position);
            }
            // Turn-order entries 0–4 mean attacker slots and 5–9 mean defender slots.
            OddziałJednostek Slot(int n) => n < 5 ? w.armiaAtakujaca[n] : w.armiaBroniaca[n - 5];
            var inicjatywy = w.kolejnoscWInicjatywie.Select(n => Slot(n).typ.inicjatywa[Slot(n).frakcja]).ToArray();
            // Initiative must not rise along the order; ties may come in any order.
            Assert.Equal(inicjatywy.OrderByDescending(i => i), inicjatywy);
        }

        [Fact]
        public void JednostkaGraczaRuszaSieTylkoWZasiegu()
        {
            Bitwa();
            // The battle runs on until a player-controlled unit has the turn.
            Walcz(() => !Walka.obecnaJednostka.AIkontrolled);
            var o = Walka.obecnaJednostka;
            var start = o.transform.position;
            // A Shift-click on an empty cell must not raise an exception from KratkaWalki.
            Wykonaj("mysz 109.5 5.5 LeftShift", "klatki 2"); // Shift on an empty cell: nothing to describe
            Assert.DoesNotContain(Silnik.wyjatki, e => e.StackTrace.Contains("KratkaWalki"));
            // A Shift-click on the unit itself opens its info panel with its type's name for its
            // faction, and the panel is closed before moving.
            Assert.Contains("Stolica0.infoNazwa: " + o.typ.nazwa[o.frakcja], Wykonaj(Mysz(start) + " LeftShift", "klatki 2", "ekran"));
            Wykonaj("klik Stolica0.wyjscie", "klatki 2");
            // Column 109.5 on the same row is out of range: the unit stays put and keeps its turn.
            Wykonaj(Mysz(new Vector3(109.5f, start.y, 0)), "klatki 40");
            Assert.Equal(start, o.transform.position);
            Assert.Same(o, Walka.obecnaJednostka);
            // Two cells to the right is within range, and the unit ends exactly on the target
            // cell.
            var cel = start + new Vector3(2, 0, 0);
            Wykonaj(Mysz(cel), "klatki 40");
            Assert.Equal((Vector2)cel, (Vector2)o.transform.position);
        }

        [Fact]
        public void AtakZadajeObrazeniaWidoczneIZapisaneAZabiciPadaja()
        {
            Bitwa();
            // The defenders are copied into an array up front so that their counts can still be
            // summed after deaths.
            var obrona = Walka.armiaBroniaca.ToArray();
            int zywych = obrona.Sum(o => o.liczebność);
            // The battle first runs until a damage number shows, then the log line must read
            // "<unit> zadaje N obrażeń".
            Walcz(() => Ekran().Contains("Obrazenia.liczba: "));
            Assert.Matches("BattleLog.teksty\\[\\d\\]: .+ zadaje \\d+ obrażeń", Ekran());
            // The battle then runs until the total head count of the defenders has dropped.
            Walcz(() => obrona.Sum(o => o.liczebność) < zywych);
            Assert.True(obrona.Sum(o => o.liczebność) < zywych);
        }

        [Fact]
        public void JednostkaKomputeraAtakujacaZMiejscaMaCelWZasiegu()
        {
            Uruchom(15); // scene 6, where a Piechur attacks a Goblin from where it stands
            Wykonaj("klawisz A M", "klatki 3", "klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 20",
                    "mysz 6.5 4.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            // Up to 3000 frames, while the battle lasts and before the dialogue starts; on each
            // frame nieZaatakowano must stay false.
            for (int k = 0; k < 3000 && Walka.walka && !Ekran().Contains("DialogManadz.PduzyText: P"); k++)
            {
                Wykonaj("klatki 1");
                Assert.False(Walka.nieZaatakowano); // its range scanned, not cleared: the attack lands
            }
        }

        [Fact]
        public void ObronaDPomijanieILeczenieAdepta()
        {
            Bitwa();
            Walcz(() => !Walka.obecnaJednostka.AIkontrolled);
            var pierwsza = Walka.obecnaJednostka;
            // The defend button sets the unit's defence to its type's defence value for its
            // faction.
            Wykonaj("klik ManadzerWalki.def", "klatki 2");
            Assert.Equal(pierwsza.typ.obrona[pierwsza.frakcja], pierwsza.defence);
            Walcz(() => !Walka.obecnaJednostka.AIkontrolled && Walka.obecnaJednostka != pierwsza);
            var druga = Walka.obecnaJednostka;
            // The D key must do the same as the button for the next player-controlled unit.
            Wykonaj("klawisz D", "klatki 2");
            Assert.Equal(druga.typ.obrona[druga.frakcja], druga.defence);
            Walcz(() => !Walka.obecnaJednostka.AIkontrolled);
            var trzecia = Walka.obecnaJednostka;
            // Skip moves on to another unit and leaves defence at 0.
            Wykonaj("klik ManadzerWalki.skip", "klatki 2");
            Assert.NotSame(trzecia, Walka.obecnaJednostka);
            Assert.Equal(0, trzecia.defence);

            // The healer is the attacker's level-2 faction-0 stack. The most numerous other stack
            // is wounded to 1 life so that healing shows.
            var adept = Walka.armiaAtakujaca.First(o => o.poziomJednostki == 2 && o.frakcja == 0);
            var ranny = Walka.armiaAtakujaca.Where(o => o.poziomJednostki > 0 && o != adept).OrderByDescending(o => o.liczebność).First(); // a stack that outlives one wound
            ranny.zycko = 1;
            Walcz(() => Walka.obecnaJednostka == adept);
            // The skill is armed, an empty cell is clicked first, then the wounded stack. Healing
            // must raise its life above 1 and end the adept's turn.
            Wykonaj("klik ManadzerWalki.umiejetnosc", "mysz 109.5 5.5", Mysz(ranny.transform.position), "klatki 2"); // a click on an empty cell heals no one
            Assert.DoesNotContain(Silnik.wyjatki, e => e.StackTrace.Contains("KratkaWalki"));
            Assert.True(ranny.zycko > 1);
            Assert.NotSame(adept, Walka.obecnaJednostka);
        }

        [Fact]
        public void NeutralneJednostkiIdaIAtakujaSame()
        {
            Bitwa();
            var obrona = Walka.armiaBroniaca.Where(o => o.poziomJednostki > 0).ToArray();
            var miejsca = obrona.Select(o => o.transform.position).ToArray();
            // Six player turns are spent defending, which gives the neutral units room to act. At
            // least one of them must have changed its cell.
            for (int i = 0; i < 6; i++) { Walcz(() => !Walka.obecnaJednostka.AIkontrolled); Wykonaj("klik ManadzerWalki.def", "klatki 2"); }
            Assert.Contains(obrona.Zip(miejsca), p => p.First.transform.position != p.Second);
        }

        [Fact]
        public void WygranaUsuwaNeutralnaDajeDoswiadczenieIPodsumowanie()
        {
            Bitwa();
            var n = Neutralna("Neutralna0");
            // The terrain count is taken before the fight. The neutral's cell gains a terrain tile
            // when it dies, so the count should rise by exactly 1.
            int kratki = Object.FindObjectsOfType<KratkaTerenu>().Length;
            // Walcz without a condition plays the battle to its end.
            Walcz();
            var ekran = Ekran();
            Assert.Contains("ManadzerWalki.zwyciestwoPorazka: Zwyciestwo!!", ekran);
            Assert.DoesNotContain("Neutralna0 @", ekran);
            Assert.False(n.zyje);
            Assert.Equal(1, Tura.wygraneBitwy[0]);
            Assert.True(Tura.gracze[0].mojBohater.doswiadczenie > 0);
            Assert.Equal(kratki + 1, Object.FindObjectsOfType<KratkaTerenu>().Length);
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 2");
            // OK must close both the battle summary and the map interface.
            Assert.False(Walka.podsumowanieWalki.activeSelf || Tura.movMan.interfejsOn);
            // The army steps next to the armoury that the neutral blocked, then clicks it; it must
            // now be active for player 0.
            Wykonaj("mysz 2.5 1.5", "klatki 60", "mysz 1.5 1.5", "klatki 2"); // the armoury that it guarded opens
            Assert.True(Object.FindObjectsOfType<BudynkiNaMapie>().First(b => b.nazwa == "ZbrojowniaObrona").aktywnyDlaGracza[0]);
        }

        [Fact]
        public void StrzezonyStosIWioskaSaZamknieteDopokiStraznikZyje()
        {
            Trening(0);
            PierwszaTura();
            // The army stands next to the guarded pile and clicks it. It is in range but yields no
            // light steel while the guard lives.
            Wykonaj("mysz 8.5 4.5", "klatki 80", "mysz 8.5 5.5", "klatki 2");
            Assert.True(Object.FindObjectsOfType<Zasoby>().First(z => z.nazwa == "Jasnostal").wZasiegu);
            Assert.Equal(0, Tura.gracze[0].jasnostal);
            Trening(2);
            PierwszaTura();
            // On a second map, the village's owner number must stay 99 after the army reaches it
            // and clicks it past its guard.
            Wykonaj("mysz 8.5 4.5", "klatki 80", "klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 2", "mysz 10.5 4.5", "klatki 80", "mysz 11.5 4.5", "klatki 2");
            var wioska = Object.FindObjectsOfType<Ratusz>().First(r => r.name == "Wioska1");
            Assert.True(wioska.wZasiegu);
            Assert.Equal(99, wioska.numerPosiadacza);
        }

        [Fact]
        public void PrzegranaUsuwaAtakujacaArmie()
        {
            Spotkanie();
            var armia = Tura.gracze[0].armieGracza[0];
            // The army is cut down to one level-1 unit, and every living neutral stack is raised
            // to 20, so the battle is lost.
            foreach (var o in armia.jednostki.Skip(1)) o.poziomJednostki = 0;
            armia.jednostki[0].poziomJednostki = 1;
            armia.jednostki[0].liczebność = 1;
            foreach (var o in Neutralna("Neutralna0").jednostkiNeutralne) if (o.poziomJednostki > 0) o.liczebność = 20;
            Wykonaj("mysz 2.5 0.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Walcz();
            Assert.Contains("ManadzerWalki.zwyciestwoPorazka: Przegrana :(", Ekran());
            // The lost army is switched off, while the neutral stays alive.
            Assert.False(armia.aktywnosc);
            Assert.True(Neutralna("Neutralna0").zyje);
        }

        [Fact]
        public void WedrownyNajezdzcaRuszaSieCoTureWGranicachMapy()
        {
            Trening(2);
            PierwszaTura();
            var ai = Object.FindObjectOfType<PoruszająceAI>();
            for (int t = 0; t < 4; t++)
            {
                // Over four turns the invader must move every turn and stay within x 0–16 and y
                // 0–12.
                var przed = ai.transform.position;
                Wykonaj(NowaTura);
                Wykonaj("klatki 30");
                Assert.NotEqual(przed, ai.transform.position);
                Assert.InRange(ai.transform.position.x, 0, 16);
                Assert.InRange(ai.transform.position.y, 0, 12);
            }
        }

        [Fact]
        public void StrefaZagrozeniaZaczynaWalkeZJejArmiaSkadkolwiekPrzyjdzieSabrina()
        {
            Rozdzial(0); // chapter I hides the capital: its zone holds Sabrina's army wherever she is
            // Two steps take the army into the threat zone, which starts the battle at once, with
            // no click on doBoju.
            Wykonaj("mysz 3.5 2.5", "klatki 60", "mysz 3.5 1.5", "klatki 60");
            Assert.True(Walka.walka);
            // The enemy side in the battle must be the "Zasadzka0" army.
            Assert.Same(Object.FindObjectsOfType<NeutralArmii>().First(n => n.name == "Zasadzka0").gameObject, Walka.bruni);
            Assert.Contains("Armia0.0.Oddzial0 Driada", Ekran());
            Walcz();
            Assert.False(Walka.walka); // fought to the end
            Assert.Contains("ManadzerWalki.zwyciestwoPorazka", Ekran());
            // No exception may come from the threat-zone code during or after the battle.
            Assert.DoesNotContain(Silnik.wyjatki, e => e.StackTrace.Contains("StrefaZagro"));
        }

        [Fact]
        public void Scena6PrzenosiKamereKomputerGraArmiaGraczaADialogCzekaNaSmierc()
        {
            Uruchom();
            Wykonaj("klawisz A M", "klatki 3", "klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 20");
            // The Alpha1 key moves the camera to the battle field at 105, 3.
            Assert.Contains("kamera @ 105 3", Wykonaj("klawisz Alpha1", "ekran"));
            Wykonaj("mysz 6.5 4.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            // In this scene the player's own units are all computer controlled.
            Assert.All(Tura.gracze[0].armieGracza[0].jednostki, o => Assert.True(o.AIkontrolled));
            // Up to 4000 frames run until the dialogue appears; by then the first neutral stack
            // must be dead.
            for (int i = 0; i < 4000 && !Ekran().Contains("DialogManadz.PduzyText: P"); i++) Wykonaj("klatki 1");
            Assert.Equal(0, Neutralna("Neutralna0").jednostkiNeutralne[0].poziomJednostki);
            // After 3000 more frames the battle still holds, because it ends only after the
            // dialogue is read.
            Wykonaj("klatki 3000");
            Assert.True(Walka.walka); // the battle's end waits for the dialogue
            // Four Space presses step through the dialogue, with frames in between; after them the
            // battle ends in victory.
            Wykonaj("klawisz Space", "klatki 2", "klawisz Space", "klatki 80", "klawisz Space", "klatki 2", "klawisz Space", "klatki 5");
            Assert.False(Walka.walka);
            Assert.Contains("ManadzerWalki.zwyciestwoPorazka: Zwyciestwo!!", Ekran());
        }
    }
}
