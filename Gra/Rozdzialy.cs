// The eight story chapters (scenes 9-16): each is a map from the map builder with the chapter's own scripts.
// I (9): guides, dialogues and objectives, the forest temple's follower; II (10): beat every listed enemy (Wygrana);
// III (11): relief of the enemy zones (Odsiecz); IV (12): the siege (OblężenieWg); V (13): the victory zone after a dialogue;
// VI (14): the first hunt (PierwszePolowanie); VII (15): the consequences (Konsekwencje); VIII (16): the forest's defence (Zwierzyna).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    public static class Rozdzialy
    {
        public static Mapa Mapa(int n)
        {
            var mapa = new Mapa { nazwa = ScenaMenu.Rozdzialy[n].nazwa, kolejnyRozdzial = n + 1 < ScenaMenu.Rozdzialy.Length ? ScenaMenu.Rozdzialy[n + 1].scena : 0 };
            switch (n)
            {
                case 0:
                    mapa.bezLosowania = true;
                    mapa.zasobyStartowe = new[] { 1000, 10, 10, 0, 0 };
                    mapa.zasadzki = new[] { (new Vector3(3.5f, 1.5f, 0), new Vector3(4.5f, 0.5f, 0), 1) }; // the danger zone: its army fights Sabrina wherever she comes from
                    mapa.rozdzial = Swiatynia;
                    break;
                case 1:
                    mapa.neutralne = new[] { (new Vector3(7.5f, 4.5f, 0), 4), (new Vector3(10.5f, 7.5f, 0), 4) };
                    mapa.rozdzial = gracz => { Nowy<Wygrana>("Wygrana").przeciwnicy = ScenaMapy.Straznicy; Spotkanie(); Przemarsz(); };
                    break;
                case 2:
                    mapa.neutralne = new[] { (new Vector3(6.5f, 3.5f, 0), 3), (new Vector3(6.5f, 4.5f, 0), 3), (new Vector3(6.5f, 5.5f, 0), 3), (new Vector3(6.5f, 2.5f, 0), 3),
                                             (new Vector3(9.5f, 7.5f, 0), 3), (new Vector3(10.5f, 7.5f, 0), 3), (new Vector3(11.5f, 7.5f, 0), 3), (new Vector3(8.5f, 7.5f, 0), 3),
                                             (new Vector3(12.5f, 3.5f, 0), 3), (new Vector3(13.5f, 3.5f, 0), 3), (new Vector3(14.5f, 3.5f, 0), 3), (new Vector3(12.5f, 2.5f, 0), 3) };
                    mapa.rozdzial = Odsiecz;
                    break;
                case 3:
                    mapa.neutralne = new[] { (new Vector3(7.5f, 3.5f, 0), 4), (new Vector3(7.5f, 7.5f, 0), 4), (new Vector3(12.5f, 8.5f, 0), 8) };
                    mapa.rozdzial = gracz => { Oblezenie(gracz); Straznica(); };
                    break;
                case 4:
                    mapa.rozdzial = gracz => { Zwyciestwo(gracz); Zasadzka(); Sabotaz(gracz); };
                    break;
                case 5:
                    mapa.bezLosowania = true;
                    mapa.rozdzial = gracz => { Polowanie(gracz); Przejscie(); };
                    break;
                case 6:
                    mapa.rozdzial = Konsekwencje;
                    break;
                case 7:
                    mapa.rozdzial = Zwierzyna;
                    break;
            }
            return mapa;
        }

        static LicznikDlaCelów Licznik(int koniec)
        {
            var l = Nowy<LicznikDlaCelów>("LicznikDlaCelow");
            l.koniec = koniec;
            return l;
        }

        /// <summary>Chapter I: Sabrina alone follows the ghosts; a talk, a relic and a second talk are the three objectives.</summary>
        static void Swiatynia(MenadzerGracza gracz)
        {
            var licznik = Licznik(3);
            var odkryj = Nowy<Odkyj>("Odkyj");
            odkryj.Sabrina = gracz.armieGracza[0];
            odkryj.cele = licznik;
            odkryj.duszki = new Duszek[3];
            var drogi = new[] { new[] { new Vector3(5.5f, 5.5f, 0), new Vector3(6.5f, 5.5f, 0) }, new[] { new Vector3(8.5f, 6.5f, 0), new Vector3(9.5f, 6.5f, 0) },
                                new[] { new Vector3(11.5f, 7.5f, 0), new Vector3(12.5f, 8.5f, 0) } };
            for (int i = 0; i < 3; i++)
            {
                var d = odkryj.duszki[i] = Nowy<Duszek>("Duszek" + i, aktywny: i == 0);
                d.gameObject.AddComponent<SpriteRenderer>();
                d.transform.position = drogi[i][0] + new Vector3(-1, 0, 0);
                d.speed = 2;
                d.punkty = System.Array.ConvertAll(drogi[i], p => { var g = Obiekt("Duszek" + i + ".punkt"); g.transform.position = p; return g; });
            }
            var rozmowa = Dialogi.Strefa("DialogBox.Duch", Dialogi.Dialog("Dialog.Duch", ("Duch", "Świątynia czeka w sercu lasu.", false, true), ("Sabrina", "Poprowadź mnie.", true, true)),
                                         new Vector3(6.5f, 5.5f, 0));
            rozmowa.cel = true;
            var relikwia = Budynek<CelZnajdzka>("CelZnajdzka.Relikwia", new Vector3(10.5f, 6.5f, 0));
            relikwia.tag = "Znajdzka";
            (relikwia.kratka, relikwia.brakStrażnika, relikwia.limit) = (ScenaMapy.Kratka, true, 3);
            var oltarz = Budynek<OnClick>("OnClick.Oltarz", new Vector3(11.5f, 9.5f, 0));
            oltarz.brakStraznika = true;
            oltarz.co = Obiekt("Swiatynia", oltarz, aktywny: false);
            oltarz.co.AddComponent<SpriteRenderer>();
            var koniec = Dialogi.Strefa("DialogBox.Swiatynia", Dialogi.Dialog("Dialog.Swiatynia", ("Sabrina", "To tutaj. Świątynia lasu.", true, true)), new Vector3(12.5f, 8.5f, 0));
            koniec.cel = true;
            var wilk = Nowy<PodarzajZa>("Wilk");
            wilk.transform.position = new Vector3(2.5f, 4.5f, 0);
            wilk.gameObject.AddComponent<SpriteRenderer>();
            wilk.zaKim = gracz.armieGracza[0].gameObject;
            wilk.speed = 3;
        }

        /// <summary>Chapter VI (PierwszePolowanie): Sabrina alone meets the hunters at 6.5, 4.5, who join her; five animals to hunt
        /// (CelZnajdzka, the first guarded by the poacher at 8.5, 5.5); the talk at the lake's shore, 13.5, 6.5, shows the lake
        /// and starts the last battle against the army at 14.5, 7.5: won when it falls, lost when Sabrina's units are gone.</summary>
        static void Polowanie(MenadzerGracza gracz)
        {
            var sabrina = gracz.armieGracza[0].jednostki[0];
            (sabrina.poziomJednostki, sabrina.liczebność, sabrina.frakcja) = (1, 1, 2);
            var p = Nowy<PierwszePolowanie>("PierwszePolowanie");
            (p.obj, p.Sabrina) = (Licznik(9), gracz.armieGracza[0]);
            Dialogi.Strefa("DialogBox.Spotkanie", Dialogi.Dialog("Dialog.Spotkanie", ("Łowczy", "Jesteś wreszcie. Ruszamy na łowy.", false, true)), new Vector3(6.5f, 4.5f, 0)).cel = true;
            var miejsca = new[] { new Vector3(8.5f, 4.5f, 0), new Vector3(9.5f, 3.5f, 0), new Vector3(10.5f, 5.5f, 0), new Vector3(11.5f, 4.5f, 0), new Vector3(12.5f, 3.5f, 0) };
            p.jelonki = miejsca.Select((m, i) =>
            {
                var j = Budynek<CelZnajdzka>("CelZnajdzka.Zwierze" + i, m);
                j.tag = "Znajdzka";
                (j.kratka, j.brakStrażnika, j.limit) = (ScenaMapy.Kratka, i > 0, 6);
                return j;
            }).ToArray();
            p.jelonki[0].mojStraznik = Walki.Neutralna("Klusownik", new Vector3(8.5f, 5.5f, 0), 2);
            var jezioro = Dialogi.Strefa("DialogBox.Jezioro", Dialogi.Dialog("Dialog.Jezioro", ("Sabrina", "Jezioro... Coś czeka na nas w wodzie.", true, true)), new Vector3(13.5f, 6.5f, 0));
            (jezioro.cel, jezioro.ustawNa) = (true, 8);
            p.Jeziorko = Obiekt("Jeziorko", aktywny: false);
            p.Jeziorko.AddComponent<SpriteRenderer>();
            p.Jeziorko.transform.position = new Vector3(14.5f, 8.5f, 0);
            p.ostatniaWalka = Walki.Neutralna("OstatniaWalka", new Vector3(14.5f, 7.5f, 0), 3);
        }

        /// <summary>Chapter VII (Konsekwencje): the opening talk on turn 1; the hunters' story at 5.5, 4.5 (it hides Ziutek at 7.5, 6.5 and
        /// shows the hunters' camp); the last hunter's encounter at 7.5, 3.5 with his guard at 8.5, 3.5; once he falls, the sheep's talk and
        /// the elimination: three villagers' groups (10.5–12.5, 7.5–8.5) and two raiders' bands (10.5 and 12.5, 9.5); the ending talk at
        /// 13.5, 5.5 puts the survivors into the army and forces the last battle against the army at 14.5, 5.5.</summary>
        static void Konsekwencje(MenadzerGracza gracz)
        {
            var k = Nowy<Konsekwencje>("Konsekwencje");
            k.gracz = gracz;
            k.wprowadzenie = Rozmowa("Konsekwencje", "Po polowaniu wioska nie jest już ta sama.");
            k.owcaDialog = Rozmowa("Owca", "Ostatni łowczy padł. Pomóż nam przegonić najeźdźców!", "Pasterz");
            k.expositionDump = Dialogi.Strefa("DialogBox.Ekspozycja", Rozmowa("Ekspozycja", "Łowcy obozują na wschodzie. Ja znikam.", "Ziutek"), new Vector3(5.5f, 4.5f, 0));
            k.ending = Dialogi.Strefa("DialogBox.Zakonczenie", Rozmowa("Zakonczenie", "Mieszkańcy, za mną! Ostatnia walka."), new Vector3(13.5f, 5.5f, 0));
            k.ziutek = Walki.Neutralna("Ziutek", new Vector3(7.5f, 6.5f, 0), 1);
            k.łowcyWizja = Widzenie(Obiekt("Lowcy"), 2f, 0, aktywny: false).gameObject;
            k.łowcyWizja.transform.position = new Vector3(9.5f, 3.5f, 0);
            k.ostatniŁowczy = Spotkanie("EventJednostki.OstatniLowczy", new Vector3(7.5f, 3.5f, 0), "OstatniLowczy", new Vector3(8.5f, 3.5f, 0));
            k.mieszkańcyWizja = Widzenie(Obiekt("Mieszkancy"), 3f, 0, aktywny: false).gameObject;
            k.mieszkańcyWizja.transform.position = new Vector3(11.5f, 8.5f, 0);
            k.armieLudzi = new[] { 10.5f, 11.5f, 12.5f }.Select((x, i) => Walki.Neutralna("Mieszkancy" + i, new Vector3(x, 7.5f + i % 2, 0), 2)).ToArray();
            k.armieMroczni = new[] { 10.5f, 12.5f }.Select((x, i) => Walki.Neutralna("Najezdzcy" + i, new Vector3(x, 9.5f, 0), 2)).ToArray();
            k.finał = Walki.Neutralna("Final", new Vector3(14.5f, 5.5f, 0), 3);
        }

        /// <summary>Chapter VIII (Zwierzyna), the forest's defence, as Las: two scouts march in from the east (13.5, 2.5 and 13.5, 9.5);
        /// three watchtowers to build (5.5, 3.5; 8.5, 6.5; 8.5, 1.5), each with its trap beside it (5.5, 2.5; 9.5, 6.5; 9.5, 1.5), shown
        /// once the second phase comes with the invasion at 13.5, 5.5 and the button that lists its three waves.</summary>
        static void Zwierzyna(MenadzerGracza gracz)
        {
            gracz.frakcja = "Las"; // no faction choice here
            var z = Nowy<Zwierzyna>("Zwierzyna");
            z.wprowadzenie = Rozmowa("Zwierzyna", "Zwiadowcy ludzi idą do lasu. Przygotujmy obronę.");
            z.tranzision = Rozmowa("Inwazja", "Nadchodzą! Trzy fale najeźdźców.");
            z.endDialog = Rozmowa("Ocalony", "Las przetrwał.");
            z.scoutDialogi = new[] { Rozmowa("Zwiadowca0", "Jeden zwiadowca mniej. Zyskaliśmy czas."), Rozmowa("Zwiadowca1", "Drugi zwiadowca padł.") };
            z.scouty = new[] { 2.5f, 9.5f }.Select((y, i) => Marsz("Zwiadowca" + i, 2, new Vector3(13.5f, y, 0), new Vector3(11.5f, y, 0), new Vector3(9.5f, y, 0))).ToArray();
            z.zwiekszenieScouty = new bool[2];
            var wieze = new[] { new Vector3(5.5f, 3.5f, 0), new Vector3(8.5f, 6.5f, 0), new Vector3(8.5f, 1.5f, 0) };
            z.straznice = wieze.Select((w, i) => ScenaMapy.Przygoda("Straznica" + i, w)).ToArray();
            z.pułapki = wieze.Select((w, i) => ScenaMapy.Przygoda("Pulapka" + i, w + (i == 0 ? new Vector3(0, -1, 0) : new Vector3(1, 0, 0)))).ToArray();
            foreach (var p in z.pułapki) p.gameObject.SetActive(false);
            z.widocznosc = wieze.Select(w => { var v = Widzenie(Obiekt("Widocznosc"), 3f, 0, aktywny: false); v.transform.position = w; return v.gameObject; }).ToArray();
            z.deadCzaszak = z.pułapki.Select(p => { var c = Obiekt(p.name + ".czaszki", aktywny: false); c.transform.position = p.transform.position; return c; }).ToArray();
            z.rozwalenieDialogi = z.pułapki.Select((p, i) => Rozmowa("Pulapka" + i, "Pułapka gotowa. Jedna fala mniej.")).ToArray();
            z.inwazyjna = Walki.Neutralna("Inwazja", new Vector3(13.5f, 5.5f, 0), 4);
            z.inwazyjna.Nielosuj = true; // its stacks are of tiers 3, 2 and 1: each wave adds to them
            foreach (var (o, i) in z.inwazyjna.jednostkiNeutralne.Take(3).Select((o, i) => (o, i)))
                (o.poziomJednostki, o.liczebność, o.AIkontrolled, o.typy, o.typZero) = (3 - i, 2, true, ScenaMenu.typyNeutralne, ScenaMenu.typyNeutralne.typZero);
            z.inwazyjna.gameObject.SetActive(false);
            z.rzeczyDrugie = Obiekt("RzeczyDrugie", aktywny: false);
            Pole<Button>(z, "nadchodza", ScenaMenu.hud, aktywny: false);
            Pole<GameObject>(z, "panel", ScenaMenu.hud, aktywny: false);
            (z.armia1, z.armia2, z.armia3, z.zablokowano) = (new int[3], new int[3], new int[3], new bool[3]);
            (z.blok1, z.blok2, z.blok3) = (new Text[3], new Text[3], new Text[3]);
            for (int i = 0; i < 3; i++) foreach (var b in new[] { "blok1", "blok2", "blok3" }) Pole<Text>(z, b, z.panel, i);
        }

        /// <summary>Chapter III: three zones of two armies each, two more in reserve; the last zone is the main one.</summary>
        static void Odsiecz(MenadzerGracza gracz)
        {
            var o = Nowy<Odsiecz>("Odsiecz");
            var strefy = new StrefyPrzeciwnikow[3];
            for (int s = 0; s < 3; s++)
            {
                var z = strefy[s] = Nowy<StrefyPrzeciwnikow>("StrefaPrzeciwnikow" + s);
                z.armieWStrefie = ScenaMapy.Straznicy.Skip(4 * s).Take(4).ToArray();
                for (int a = 2; a < 4; a++) z.armieWStrefie[a].gameObject.SetActive(false);
            }
            o.objectives = strefy.Take(2).ToArray();
            o.mainObjective = strefy[2];
            o.completed = new bool[2];
            o.pozostaleTury = 6;
        }

        /// <summary>Chapter IV: the besiegers gather at 12.5, 8.5; beat them, or at the deadline they march on the capital.</summary>
        static void Oblezenie(MenadzerGracza gracz)
        {
            var o = Nowy<OblężenieWg>("OblezenieWg");
            o.armieNaMapie = ScenaMapy.Straznicy.Take(2).ToArray();
            o.głównaArmia = ScenaMapy.Straznicy[2];
            o.maksCzas = 5;
            o.liczby = new int[3];
        }

        /// <summary>Chapter II's encounter at 5.5, 5.5 (EventJednostki): units, gold, or wood and experience, then its guardians at 5.5, 7.5.</summary>
        static EventJednostki Spotkanie() => Spotkanie("EventJednostki", new Vector3(5.5f, 5.5f, 0), "Straznicy", new Vector3(5.5f, 7.5f, 0));

        static EventJednostki Spotkanie(string nazwa, Vector3 miejsce, string straznicy, Vector3 ichMiejsce)
        {
            var e = StrefaNa<EventJednostki>(nazwa, miejsce);
            e.ramka = Nowy<SpriteRenderer>(nazwa + ".ramka", e);
            e.przeciwnik = Walki.Neutralna(straznicy, ichMiejsce, 3);
            (e.poziomJednostka, e.frakcja, e.ilosc, e.zasob, e.iloscZasobu, e.iloscXpa, e.iloscPiniedzy) = (2, 0, 4, "Drewno", 5, 50, 500);
            Pole<GameObject>(e, "panelEventu", ScenaMenu.hud, aktywny: false);
            e.opcje = new UnityEngine.UI.Button[3];
            for (int i = 0; i < 3; i++) Pole<UnityEngine.UI.Button>(e, "opcje", e.panelEventu, i);
            return e;
        }

        /// <summary>Chapter II's scouts (PrzejscieArmii): every second turn they march a step up the east edge, seen as they go.</summary>
        static void Przemarsz() => Marsz("Zwiadowcy", 3, new Vector3(13.5f, 2.5f, 0), new Vector3(13.5f, 4.5f, 0), new Vector3(13.5f, 6.5f, 0), new Vector3(13.5f, 8.5f, 0));

        /// <summary>A neutral army that marches (PrzejscieArmii) from its start along the points, a step every second turn, seen as it goes.</summary>
        static PrzejscieArmii Marsz(string nazwa, int zaopatrzenie, Vector3 start, params Vector3[] punkty)
        {
            var n = Walki.Neutralna(nazwa, start, zaopatrzenie);
            var p = n.gameObject.AddComponent<PrzejscieArmii>();
            p.punkty = punkty.Select(m => { var g = Obiekt(nazwa + ".punkt"); g.transform.position = m; return g; }).ToArray();
            p.intervał = 2;
            p.kratka = ScenaMapy.Kratka;
            p.wizja = Widzenie(n, 1.5f, 0).gameObject;
            return p;
        }

        /// <summary>A one-line talk of the chapter's scripts; Sabrina speaks from the left, the others from the right.</summary>
        static Dialog Rozmowa(string nazwa, string tekst, string kto = "Sabrina") => Dialogi.Dialog("Dialog." + nazwa, (kto, tekst, kto == "Sabrina", true));

        /// <summary>Chapter VI's gate (PrzejsciePolowe): a unit of the attackers that steps on the battlefield's cell 100.5, 2.5
        /// carries the battle on to the second battlefield, at 100, 10, where the gate's defenders from 0.5, 11.5 wait.</summary>
        static void Przejscie()
        {
            Walki.Pole(1, new Vector3(100, 10, 0));
            var p = StrefaNa<PrzejsciePolowe>("PrzejsciePolowe", new Vector3(100.5f, 2.5f, 0));
            p.numerPola = 1;
            p.nowiPrzeciwnicy = Walki.Neutralna("ObroncyBramy", new Vector3(0.5f, 11.5f, 0), 4, 1);
        }

        /// <summary>Chapter IV's watchtower at 10.5, 5.5 (StałaWizja): its sight is renewed every turn.</summary>
        static void Straznica()
        {
            var s = Nowy<StałaWizja>("Straznica");
            s.transform.position = new Vector3(10.5f, 5.5f, 0);
            s.wizja = Widzenie(s, 3f, 0);
        }

        /// <summary>Chapter V's ambush (ZmianaScenerii): after the talk at 6.5, 2.5 the band at 7.5, 1.5 attacks the first army.</summary>
        static void Zasadzka()
        {
            var rozmowa = Dialogi.Dialog("Dialog.Zasadzka", ("Bandyta", "Stój! Ta droga jest nasza.", false, true));
            Dialogi.Strefa("DialogBox.Zasadzka", rozmowa, new Vector3(6.5f, 2.5f, 0));
            var n = Walki.Neutralna("Bandyci", new Vector3(7.5f, 1.5f, 0), 3);
            var z = n.gameObject.AddComponent<ZmianaScenerii>();
            (z.kiedy, z.siedlisko, z.przeciwnicy) = (rozmowa, n, n.jednostkiNeutralne);
        }

        /// <summary>Chapter V's sabotage (Sabotaż): an opening talk on turn 1, a talk when each of the three encounters' guardians
        /// (at 4.5, 8.5; 8.5, 9.5; 10.5, 2.5) falls, the last talk when a battle runs on the second battlefield, where the
        /// guards of the humans' armoury at 14.5, 9.5 fight; the armoury, once its guards are beaten, is destroyed with a click: won.</summary>
        static void Sabotaz(MenadzerGracza gracz)
        {
            Walki.Pole(1, new Vector3(100, 10, 0));
            var s = Nowy<Sabotaż>("Sabotaz");
            s.gracz = gracz;
            s.wprowadzenie = Rozmowa("Sabotaz", "Ludzie zbroją się przeciw lasowi. Zniszczmy ich zbrojownię.");
            s.driady = Rozmowa("Driady", "Driady są wolne. Pójdą z nami.");
            s.drzewce1 = Rozmowa("Drzewce1", "Pierwszy gaj ocalony.");
            s.drzewce2 = Rozmowa("Drzewce2", "Drugi gaj ocalony. Zbrojownia jest blisko.");
            s.ending = Rozmowa("Koniec", "Straż zbrojowni! Teraz albo nigdy.");
            s.eventDriady = Spotkanie("EventDriady", new Vector3(4.5f, 7.5f, 0), "StraznicyDriad", new Vector3(4.5f, 8.5f, 0));
            s.eventDrzewce1 = Spotkanie("EventDrzewce1", new Vector3(8.5f, 8.5f, 0), "StraznicyGaju1", new Vector3(8.5f, 9.5f, 0));
            s.eventDrzewce2 = Spotkanie("EventDrzewce2", new Vector3(10.5f, 1.5f, 0), "StraznicyGaju2", new Vector3(10.5f, 2.5f, 0));
            var zbrojownia = Budynek<OnClick>("OnClick.Zbrojownia", new Vector3(14.5f, 9.5f, 0));
            zbrojownia.mojStraznik = Walki.Neutralna("StrazZbrojowni", new Vector3(13.5f, 9.5f, 0), 3, 1);
            s.zbrojownia = zbrojownia.co = Obiekt("ZniszczonaZbrojownia", zbrojownia, aktywny: false);
        }

        /// <summary>Chapter V: the army that reaches 12.5, 6.5 wins once the herald has spoken.</summary>
        static void Zwyciestwo(MenadzerGracza gracz)
        {
            var miejsce = new Vector3(12.5f, 6.5f, 0);
            var herold = Dialogi.Dialog("Dialog.Herold", ("Herold", "Wojna o chwałę dobiegła końca.", false, true), ("Sabrina", "Wracamy do domu.", true, true));
            Dialogi.Strefa("DialogBox.Herold", herold, miejsce);
            var strefa = StrefaNa<VictoryZone>("VictoryZone", miejsce);
            (strefa.poDialogu, strefa.kiedy) = (true, herold);
        }
    }
}
