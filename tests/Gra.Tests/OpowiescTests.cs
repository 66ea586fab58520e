/*
 * Plays the story chapters through the host: Rozdzial or KolejnyRozdzial opens a chapter, the army
 * is walked with "mysz" clicks and NowaTura, talks are run with Space presses or the DoKonca and
 * JednaLinia command sets, and battles are finished with Walcz, often after the test has shrunk
 * the enemy. Checks read the objective and dialogue lines from Ekran, the story objects found in
 * the scene, Application.loadedLevel and the tags written to the story save file. The save tests
 * share the file at Plik, so one test deletes it before saving to make sure what it reads back
 * comes from its own save.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>The story chapters: dialogues, objectives and how a chapter is won or lost; saving the story.</summary>
    public class OpowiescTests
    {
        /// <summary>
        /// Story save file under the persistent data path; tests look for tags such as
        /// &lt;numerMisji&gt; and &lt;wTrakcie&gt; in its text.
        /// </summary>
        static string Plik => Path.Combine(Application.persistentDataPath, "Powaznie.save");

        /// <summary>Chapter V: the army walks to the herald at 12.5, 6.5 in three turns.</summary>
        static void DoHerolda()
        {
            // Each leg gets 80 frames to finish walking before the turn is ended.
            Wykonaj("mysz 6.5 5.5", "klatki 80");
            Wykonaj(NowaTura);
            Wykonaj("mysz 9.5 6.5", "klatki 80");
            Wykonaj(NowaTura);
            Wykonaj("mysz 12.5 6.5", "klatki 80");
        }

        [Fact]
        public void DialogPiszeSieWDymkuSpacjaGoPrzewijaAPoKoncuWracaInterfejs()
        {
            Rozdzial(0);
            // Reaching 6.5, 5.5 starts the ghost's talk and hides the main interface.
            Wykonaj("mysz 6.5 5.5", "klatki 80");
            var ekran = Ekran();
            Assert.Contains("DialogManadz.PduzyImie: Duch", ekran);
            // Only the start of the line is expected here, since the text is still being written
            // out.
            Assert.Contains("DialogManadz.PduzyText: Świątynia", ekran);
            Assert.False(Tura.movMan.UI[0].activeSelf);
            Wykonaj("klawisz Space", "klatki 2");
            // The first Space completes the line being written.
            Assert.Contains("DialogManadz.PduzyText: Świątynia czeka w sercu lasu.", Ekran());
            // The next Space moves on to the other speaker's line.
            Wykonaj("klawisz Space", "klatki 80");
            Assert.Contains("DialogManadz.LduzyText: Poprowadź mnie.", Ekran());
            var dialog = Object.FindObjectOfType<DialogManadz>().aktualnyDialog;
            Wykonaj("klawisz Space", "klatki 2", "klawisz Space", "klatki 5");
            // Compared with == rather than Assert.Null, so the type's own equality operator
            // decides whether the object is gone.
            Assert.True(dialog == null); // the finished dialogue's object is gone
            Assert.True(Tura.movMan.UI[0].activeSelf);
            Assert.DoesNotContain("DialogManadz.LduzyText", Ekran());
            Wykonaj(NowaTura);
            // Walking back onto the spot a turn later starts nothing, and the counter stays at 1.
            Wykonaj("mysz 5.5 5.5", "klatki 60", "mysz 6.5 5.5", "klatki 80");
            Assert.DoesNotContain("DialogManadz.PduzyImie", Ekran()); // the talk's zone went with it
            Assert.Equal(1, Object.FindObjectOfType<LicznikDlaCelów>().licznik);
        }

        [Fact]
        public void CeleRozdzialuLiczaRozmowyZnajdzkiIDajaWygranaDuszekProwadzi()
        {
            Rozdzial(0);
            var licznik = Object.FindObjectOfType<LicznikDlaCelów>();
            // The objective text changes as soon as the army reaches 4.5, 4.5.
            Assert.Contains("Cele.objectiveText: Odnajdz się w puszczy", Ekran());
            var duszek = Object.FindObjectsOfType<Duszek>().Single();
            var wilk = Object.FindObjectOfType<PodarzajZa>();
            Wykonaj("mysz 4.5 4.5", "klatki 60");
            Assert.Contains("Cele.objectiveText: Idź za duszkiem", Ekran());
            Assert.True(duszek.obecnyCel > 0, duszek.obecnyCel + " " + duszek.transform.position + " " + Tura.gracze[0].armieGracza[0].transform.position); // the ghost goes along its points once the army is close
            // The follower stands on the army's square after the move.
            Assert.True(Vector3.Distance(wilk.transform.position, Tura.gracze[0].armieGracza[0].transform.position) < 0.1f);
            Wykonaj("mysz 6.5 5.5", "klatki 80");
            Wykonaj(DoKonca);
            Assert.Equal(1, licznik.licznik);
            // After the talk the first guide is gone and Duszek1 is the only one left.
            Assert.Equal("Duszek1", Object.FindObjectsOfType<Duszek>().Single().name); // the next guide
            Wykonaj(NowaTura);
            Wykonaj("mysz 10.5 6.5", "klatki 2");
            Assert.Equal(1, licznik.licznik); // out of range: nothing
            // From 9.5, 6.5 both finds are within reach; the second raises the counter to 2 and
            // shows OnClick's object.
            Wykonaj("mysz 9.5 6.5", "klatki 80", "mysz 10.5 6.5", "klatki 2", "mysz 11.5 9.5", "klatki 2");
            Assert.Equal(2, licznik.licznik);
            Assert.True(Object.FindObjectOfType<OnClick>().co.activeSelf);
            Wykonaj(NowaTura);
            // Reaching 12.5, 8.5 on the next turn wins the chapter.
            Wykonaj("mysz 12.5 8.5", "klatki 80");
            Assert.Contains("TurnAndGame.victorytext: Wygrana!!!", Ekran());
        }

        [Fact]
        public void StrefaZwyciestwaWygrywaPoDialoguAWygranaLiczyPrzeciwnikow()
        {
            Rozdzial(4);
            // DoKonca runs the opening talk to its end before the walk starts.
            Wykonaj(DoKonca); // the sabotage's opening talk
            DoHerolda();
            // Standing in the zone is not enough; the win comes only once the herald's talk has
            // ended.
            Assert.DoesNotContain("Wygrana!!!", Ekran()); // the herald speaks first
            Wykonaj(DoKonca);
            Assert.Contains("TurnAndGame.victorytext: Wygrana!!!", Ekran());

            Rozdzial(1);
            // Chapter 1 counts the enemies left; one won battle takes it from 2 to 1 without
            // ending the chapter.
            Assert.Contains("Cele.objectiveText: Pozostali przeciwnicy: 2", Ekran());
            Wykonaj("mysz 6.5 4.5", "klatki 60", "mysz 7.5 4.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 2");
            Assert.Contains("Cele.objectiveText: Pozostali przeciwnicy: 1", Ekran());
            Assert.False(Tura.victoryScreen.activeSelf);
        }

        [Fact]
        public void OdsieczOczyszczonaStrefaDodajeTuryIWzmacniaPozostale()
        {
            Rozdzial(2);
            // Chapter 2 starts with 6 turns left; clearing the first zone with two battles adds 5,
            // giving 11.
            Assert.Contains("Cele.objectiveText: Pozostale tury: 6", Ekran());
            Wykonaj("mysz 5.5 4.5", "klatki 60", "mysz 6.5 4.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 2", "mysz 5.5 3.5", "klatki 60", "mysz 6.5 3.5", "klatki 2", "klik MovementManager.doBoju", "klatki 40");
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 5");
            Assert.Contains("Cele.objectiveText: Pozostale tury: 11", Ekran());
            var strefy = Object.FindObjectOfType<Odsiecz>().objectives;
            // Clearing a zone activates the next zone's reserve army while that zone stays
            // uncleared.
            Assert.True(strefy[1].armieWStrefie[2].gameObject.activeSelf); // the next zone's reserve marches in
            Assert.False(strefy[1].clear);
        }

        [Fact]
        public void OblezenieZebranaArmiaAtakujeStolicePoTerminie()
        {
            Rozdzial(3);
            // Chapter 3 starts with 4 turns left; the loop ends turns until the battle begins, at
            // most 5 of them.
            Assert.Contains("Cele.objectiveText: Pozostało: 4 tur", Ekran());
            for (int t = 0; t < 5 && !Tura.walka; t++) Wykonaj(NowaTura);
            Assert.True(Tura.walka);
            var w = Object.FindObjectOfType<ManadzerWalki>();
            Assert.Equal("Neutralna2", w.bruni.name);
            // The defending army holds a level 1 unit with men in it, which shows the besiegers
            // merged into it.
            Assert.Contains(w.armiaBroniaca, o => o.poziomJednostki == 1 && o.liczebność > 0); // the besiegers gathered into the main army

            Rozdzial(3);
            // Moving the army out leaves the capital unguarded, so when time runs out the chapter
            // is lost without a battle.
            Wykonaj("mysz 6.5 3.5", "klatki 80"); // the capital left empty
            for (int t = 0; t < 5; t++) Wykonaj(NowaTura);
            Assert.Contains("TurnAndGame.victorytext: Przegrana :(", Ekran());
            Assert.False(Tura.walka);
            // No exception recorded by Silnik may have a stack trace containing "Obl".
            Assert.DoesNotContain(Silnik.wyjatki, e => e.StackTrace.Contains("Obl"));
        }

        [Fact]
        public void PierwszePolowanieSpotkanieLowyJezioroIOstatniaWalka()
        {
            KolejnyRozdzial(5);
            // Story chapter 5 opens level 14, as chapters 6 and 7 open 15 and 16 below.
            Assert.Equal(14, Application.loadedLevel);
            Assert.Contains("Cele.objectiveText: Udaj się na miejsce spotkania wzdłuż drogi", Ekran());
            Wykonaj("mysz 6.5 4.5", "klatki 80");
            Wykonaj(JednaLinia);
            Assert.Contains("Cele.objectiveText: Upoluj zwierzyne: 0/5", Ekran());
            // After the meeting talk the army holds 16 men in all.
            Assert.Equal(16, Tura.gracze[0].armieGracza[0].jednostki.Sum(o => o.liczebność)); // the hunters joined Sabrina
            // One animal is hunted from 8.5, 3.5; three more follow on the next turn, making 4/5.
            Wykonaj("mysz 8.5 3.5", "klatki 60", "mysz 9.5 3.5", "klatki 2");
            Assert.Contains("Cele.objectiveText: Upoluj zwierzyne: 1/5", Ekran());
            Wykonaj(NowaTura);
            Wykonaj("mysz 10.5 4.5", "klatki 60", "mysz 10.5 5.5", "klatki 2", "mysz 11.5 4.5", "klatki 2", "mysz 11.5 3.5", "klatki 60", "mysz 12.5 3.5", "klatki 2");
            Assert.Contains("Cele.objectiveText: Upoluj zwierzyne: 4/5", Ekran());
            Wykonaj(NowaTura);
            Wykonaj("mysz 13.5 6.5", "klatki 80");
            Assert.True(Object.FindObjectOfType<PierwszePolowanie>().Jeziorko.activeSelf);
            // Reaching the lake at 13.5, 6.5 shows Jeziorko and starts the last battle.
            Assert.True(Tura.walka); // the last battle starts by itself
            Wykonaj(JednaLinia);
            // Each unit of the lake battle's neutral army is set to one man with one life so that
            // Walcz wins it.
            foreach (var o in Object.FindObjectOfType<PierwszePolowanie>().ostatniaWalka.jednostkiNeutralne) (o.liczebność, o.zycko) = (1, 1); // a weak lake monster
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 30");
            Assert.Contains("TurnAndGame.victorytext: Wygrana!!!", Ekran());
            // The victory saves level 15 as the next mission.
            Assert.Contains("<numerMisji>15</numerMisji>", File.ReadAllText(Plik)); // chapter VII next
        }

        [Fact]
        public void KonsekwencjeOstatniLowczyEliminacjaIFinalZMieszkancami()
        {
            KolejnyRozdzial(6);
            Assert.Equal(15, Application.loadedLevel);
            // The chapter opens with a talk, run to its end by JednaLinia.
            Assert.Contains("DialogManadz.LduzyText: Po polowaniu", Ekran());
            Wykonaj(JednaLinia);
            Assert.Contains("Cele.objectiveText: Wróć do Wioski", Ekran());
            Wykonaj("mysz 5.5 4.5", "klatki 80");
            Wykonaj(JednaLinia);
            var k = Object.FindObjectOfType<Konsekwencje>();
            // After the talk in the village ziutek is hidden and the hunters' vision is shown.
            Assert.False(k.ziutek.gameObject.activeSelf);
            Assert.True(k.łowcyWizja.activeSelf);
            // Option 0 of the last hunter's event starts a battle.
            Wykonaj("mysz 6.5 3.5", "klatki 60", "mysz 7.5 3.5", "klatki 60", "klik EventJednostki.OstatniLowczy.opcje[0]", "klatki 40");
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 30");
            Wykonaj(JednaLinia); // the sheep's talk
            // The objective lists its two counters on separate lines.
            Assert.Contains("Cele.objectiveText: Pozostało: 3 grup mieszkańców\nPozostało: 2 najeżdźców", Ekran());
            Wykonaj(NowaTura);
            Wykonaj("mysz 10.5 4.5", "klatki 80");
            Wykonaj(NowaTura);
            Wykonaj("mysz 13.5 5.5", "klatki 80");
            var armia = Tura.gracze[0].armieGracza[0];
            Wykonaj(JednaLinia);
            Wykonaj("klatki 40");
            Assert.Contains(armia.jednostki, o => o.poziomJednostki == 2 && o.frakcja == 0 && o.liczebność == 5); // the villagers joined
            Assert.True(Tura.walka); // the last battle, forced
            Walcz();
            Wykonaj("klik ManadzerWalki.przyciskOk", "klatki 30");
            Assert.Contains("TurnAndGame.wynik: I tak to sie zmieniło", Ekran());
            // Winning the final battle saves level 16 as the next mission.
            Assert.Contains("<numerMisji>16</numerMisji>", File.ReadAllText(Plik)); // chapter VIII next
        }

        [Fact]
        public void ZwierzynaStraznicaPulapkaInwazjaIOcalonyLas()
        {
            KolejnyRozdzial(7);
            Assert.Equal(16, Application.loadedLevel);
            // The player plays the forest faction in this chapter.
            Assert.Equal("Las", Tura.gracze[0].frakcja);
            var z = Object.FindObjectOfType<Zwierzyna>();
            Assert.Contains("DialogManadz.LduzyText: Zwiadowcy", Ekran());
            Wykonaj(JednaLinia);
            Assert.Contains("Cele.objectiveText: Pozostalo: ", Ekran());
            Wykonaj("mysz 4.5 3.5", "klatki 60", "klik Straznica0.przycisk", "klatki 2"); // beside the tower, still in the capital's zone
            Assert.True(z.straznice[0].zbudowane);
            // Turns end until the invasion army shows, at most 8 of them.
            for (int t = 0; t < 8 && !z.inwazyjna.gameObject.activeSelf; t++) Wykonaj(NowaTura);
            Wykonaj(JednaLinia); // the invasion's talk
            Assert.True(z.pułapki[0].gameObject.activeSelf && z.widocznosc[0].activeSelf && !z.pułapki[1].gameObject.activeSelf); // the built tower's trap and sight
            // The first click on nadchodza shows the first wave block's text.
            Assert.Contains("Zwierzyna.blok1[0]: ", Wykonaj("klik Zwierzyna.nadchodza", "ekran"));
            Wykonaj("klik Zwierzyna.nadchodza", "klik Pulapka0.przycisk", "klatki 2");
            Assert.True(z.pułapki[0].zbudowane && z.rozwalenieDialogi[0].wyswietlanie); // the trap built, its talk on
            Wykonaj(JednaLinia);
            // Three waves of 50 make 150, so the check below that the invasion holds fewer than
            // 100 shows the trapped wave did not join.
            z.armia1 = new[] { 50, 50, 50 }; // the trapped wave: a big one
            for (int t = 0; t < 8 && !Tura.walka; t++) Wykonaj(NowaTura);
            Assert.True(Tura.walka); // the invasion attacks the army in the capital
            Assert.True(z.inwazyjna.jednostkiNeutralne.Sum(o => o.liczebność) < 100); // the trapped wave stays out
            // Min keeps empty units at 0 while the others drop to one man, each with one life, so
            // the battle ends quickly.
            foreach (var o in z.inwazyjna.jednostkiNeutralne) (o.liczebność, o.zycko) = (System.Math.Min(o.liczebność, 1), 1);
            Walcz();
            Wykonaj("klatki 30");
            Wykonaj(JednaLinia);
            Assert.Contains("TurnAndGame.wynik: Udało ci się ocalić las!", Ekran());
        }

        [Fact]
        public void ZapisWczytanieIUsuniecieWRozdziale()
        {
            Rozdzial(1);
            // The old save is deleted so the file read below comes from this test's save.
            if (File.Exists(Plik)) File.Delete(Plik);
            var gracz = Tura.gracze[0];
            Wykonaj("mysz 5.5 3.5", "klatki 60", "klawisz Escape", "klatki 2", "klik EkranSave.przyciskZapisz", "klatki 2");
            Assert.Contains("PopUP.tekst: Zapisano pomyślnie!", Ekran());
            // A save made mid-chapter is marked <wTrakcie>true</wTrakcie>.
            Assert.Contains("<wTrakcie>true</wTrakcie>", File.ReadAllText(Plik));
            int zloto = gracz.złoto, liczebnosc = gracz.armieGracza[0].jednostki[0].liczebność;
            gracz.złoto = 0;
            gracz.armieGracza[0].jednostki[0].liczebność = 1;
            // Gold, a unit's count and the army's position are changed so the load has something
            // to restore.
            gracz.armieGracza[0].transform.position = new Vector3(3.5f, 3.5f, 0);
            Wykonaj("klik EkranSave.przyciskWczytaj", "klatki 2");
            Assert.Contains("PopUP.tekst: Wczytano pomyślnie!", Ekran());
            Assert.Equal(liczebnosc, gracz.armieGracza[0].jednostki[0].liczebność);
            // Counts and position come back right after loading; the gold is checked only after
            // two more frames.
            Assert.True(Vector3.Distance(new Vector3(5.5f, 3.5f, 0), gracz.armieGracza[0].transform.position) < 0.01f);
            Wykonaj("klatki 2");
            Assert.Equal(zloto, gracz.złoto); // SaveHelp hands the resources back
            Rozdzial(1); // a new session
            // In a new session the delete button removes the save file.
            Wykonaj("klawisz Escape", "klatki 2", "klik EkranSave.przyciskUsun", "klatki 1");
            Assert.False(File.Exists(Plik));
            Uruchom();
            // With no save file, loading from the story menu stays on level 0.
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.opowiesc", "klik SavingOpowiesc.wczytaj", "klatki 3");
            Assert.Equal(0, Application.loadedLevel); // no save: nothing changes
        }

        [Fact]
        public void WygranyRozdzialZapisujeKolejnyKtoryOtwieraSieZMenuZBohaterem()
        {
            Rozdzial(0);
            // The mid-chapter save is made first, so the victory has a file to overwrite.
            Wykonaj("klawisz Escape", "klatki 2", "klik EkranSave.przyciskZapisz", "klawisz Escape", "klatki 2"); // a save in the middle of the chapter
            Wykonaj("mysz 4.5 4.5", "klatki 60", "mysz 6.5 5.5", "klatki 80");
            Wykonaj(DoKonca);
            Wykonaj(NowaTura);
            Wykonaj("mysz 9.5 6.5", "klatki 80", "mysz 10.5 6.5", "klatki 2", "mysz 11.5 9.5");
            Wykonaj(NowaTura);
            Wykonaj("mysz 12.5 8.5", "klatki 80");
            // The hero's experience at victory is kept to compare once the next chapter opens.
            int doswiadczenie = Tura.gracze[0].mojBohater.doswiadczenie;
            var zapis = File.ReadAllText(Plik);
            Assert.Contains("<numerMisji>10</numerMisji>", zapis);
            Assert.Contains("<wTrakcie>false</wTrakcie>", zapis); // the next chapter opens, not the old armies
            Uruchom();
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.opowiesc", "klik SavingOpowiesc.wczytaj", "klatki 3");
            // Loading opens level 10, the next chapter.
            Assert.Equal(10, Application.loadedLevel);
            // The loaded chapter's intro is clicked through before the hero is read.
            Wykonaj("klik Rozpoczecie.go", "klatki 20", "klik TurnAndGame.koniecWprowadzenia", "klik TurnAndGame.poczatekTuryOk", "klatki 5");
            Assert.Equal(doswiadczenie, Tura.gracze[0].mojBohater.doswiadczenie); // SaveHelp carries the hero on
        }
    }
}
