/*
 * Checks the tutorial hints, the reminder on the tutorial map, and music and sound by playing
 * through Rozgrywka and reading screen text or scene components. Hints appear only with the
 * tutorial option on, either toggled in the Escape menu or set by starting the tutorial map; "nad"
 * commands move the pointer that the hints respond to. The hover order matters, because a hint
 * shows on entering an object and the capital's hint changes after its panel has been opened.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Gra.Tests.Rozgrywka;

namespace Gra.Tests
{
    /// <summary>Hints, the tutorial map, the reminder, music and sounds.</summary>
    public class SamouczekTests
    {
        /// <summary>
        /// Looked up on every use, so it always finds the manager of the game started in the
        /// current test.
        /// </summary>
        static MusicManadzer Muzyka => Object.FindObjectOfType<MusicManadzer>();

        [Fact]
        public void WskazowkiPokazujaSieNadObiektamiTylkoZWlaczonymSamouczkiem()
        {
            Trening(0);
            PierwszaTura();
            // In training the option is off, so hovering the capital brings no hint.
            Assert.DoesNotContain("Tutorial.tresc", Wykonaj("nad 2.9 2.9", "klatki 2", "ekran"));
            // The pointer is first parked at 0.5 0.5, off the capital; Escape then opens the menu
            // where the tutorial toggle is switched on.
            Wykonaj("nad 0.5 0.5", "klawisz Escape", "przelacz Menu.tutorial", "klik Menu.zamknij", "klatki 1");
            Assert.Contains("Tutorial.tresc: To jest Twoja Stolica", Wykonaj("nad 2.9 2.9", "klatki 2", "ekran"));
            var okienko = Object.FindObjectOfType<Tutorial>().okienko;
            // The hint box is placed 15 pixels above the mouse's screen y, compared to two decimal
            // places.
            Assert.Equal(Input.mousePosition.y + 15, okienko.transform.position.y, 2);
            Assert.DoesNotContain("Tutorial.tresc", Wykonaj("mysz 2.9 2.9", "klatki 1", "ekran")); // the panel that opens closes it
            Wykonaj("klik Stolica0.przyciskWrocMain", "nad 0.5 0.5", "klatki 2", "nad 2.9 2.9", "klatki 2");
            Assert.Contains("Tutorial.tresc: Żeby móc zrekrutować", Ekran()); // the capital's next hint once it was opened
            Assert.DoesNotContain("Tutorial.tresc", Wykonaj("nad 0.5 0.5", "klatki 2", "ekran"));
            // A hint also appears over the object at 4.5 5.5, not only over the capital.
            Assert.Contains("Tutorial.tresc: Aby mnie podnieść podejdź", Wykonaj("nad 4.5 5.5", "klatki 2", "ekran"));
        }

        [Fact]
        public void SamouczekToMapaLudziBezWyboruFrakcjiIOpisuZeWskazowkami()
        {
            // Starts from the menu's tutorial entry instead of Trening, so no faction list is
            // offered and player 0 is fixed to Ludzie.
            Uruchom();
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.tutorial", "klatki 2");
            Assert.DoesNotContain("Wybory.wyborFrakcji", Ekran());
            Wykonaj("klik Rozpoczecie.go", "klatki 20");
            Assert.DoesNotContain("TurnAndGame.tytul", Ekran());
            Assert.Equal("Ludzie", Tura.gracze[0].frakcja);
            // Only the turn start is confirmed, with no koniecWprowadzenia click as in
            // PierwszaTura, because this map shows no intro title.
            Wykonaj("klik TurnAndGame.poczatekTuryOk", "klatki 60");
            Assert.True(Tura.samouczek);
            Assert.Contains("Tutorial.tresc", Wykonaj("nad 2.9 2.9", "klatki 2", "ekran"));
        }

        [Fact]
        public void PrzypominajkaUnosiSieIZnikaPoSwoimCzasie()
        {
            Uruchom();
            Wykonaj("klik EkranStartowy.graj", "klik EkranStartowy.tutorial", "klatki 2", "klik Rozpoczecie.go", "klatki 2");
            // The text's height is read two frames after go, so that ten frames later it can be
            // shown to have risen; after 150 more frames the reminder is gone from the screen.
            var tekst = Object.FindObjectOfType<Przypominajka>().wyswietlenie;
            float y = tekst.transform.position.y;
            Assert.Contains("Przypominajka.tekst: Najedź", Wykonaj("klatki 10", "ekran"));
            Assert.True(tekst.transform.position.y > y);
            Assert.DoesNotContain("Przypominajka", Wykonaj("klatki 150", "ekran"));
        }

        [Fact]
        public void MuzykaIDzwiekiIdaZaGraIGlosnoscia()
        {
            Pojedynek();
            // Picks option 1 in the second player's faction list while playlist 0 of the choice
            // screen plays.
            Wykonaj("wybierz Wybory.wyborFrakcji[1] 1");
            Assert.Contains("muzyka: playlista 0", Ekran());
            // The volume set in the menu before the game starts carries into play as 0.4.
            Wykonaj("klawisz Escape", "suwak Menu.Dzwiek 0.4", "klik Menu.zamknij");
            PierwszaTura();
            Assert.Contains("muzyka: playlista 1, głośność 0.4", Ekran());
            // Opening the capital switches to playlist 4 and plays sound effect 5.
            Wykonaj("mysz 2.9 2.9", "klatki 2");
            Assert.Contains("muzyka: playlista 4", Ekran());
            Assert.True(Muzyka.efektyDzwiekowe[5].isPlaying);
            Wykonaj("klik Stolica0.przyciskWrocMain", "mysz 5.5 3.5", "klatki 60");
            Assert.All(Muzyka.efektyDzwiekowe, e => Assert.Equal(0, e.volume)); // the arrival silences the effects
            Wykonaj("klik TurnAndGame.Koniec", "klatki 2", "klik TurnAndGame.poczatekTuryOk", "klatki 2");
            Assert.True(Muzyka.utwor == 2 || Muzyka.utwor == 4); // Olek's Mroczni, or the alternate by chance
        }
    }
}
