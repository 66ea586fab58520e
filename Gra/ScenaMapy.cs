// The map scenes: the trainings, the duel, the story chapters, the tutorial and the battle test map. One builder serves them all; the maps differ in their parts.
// The players' objects (MenadzerGracza with its hero and six armies), the map's corners, the capitals' places,
// the choices panel (Wybory), the fog and the tile prefabs live here; the managers come from scene 0.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    public class Mapa
    {
        public string nazwa;
        public int gracze = 1;
        public bool pvp;
        public Vector2 maks = new Vector2(16, 12);
        public Vector3[] stolice = { new Vector3(3.5f, 3.5f, 0), new Vector3(12.5f, 8.5f, 0) };
        /// <summary>Where an army that enters wins the mission (VictoryZone), if the map has one.</summary>
        public Vector3? strefaZwyciestwa;
        /// <summary>Where a wandering invader (PoruszająceAI) starts, if the map has one: it wins if it walks into an unguarded capital.</summary>
        public Vector3? najezdzca;
        /// <summary>The villages (Ratusz) on the map; their guards are already beaten.</summary>
        public Vector3[] wioski = new Vector3[0];
        /// <summary>Where a scout (PlayerControll) starts, if the map has one: it flies to every clicked point.</summary>
        public Vector3? zwiadowca;
        /// <summary>The players' starting gold, wood, iron, crystals and brightsteel.</summary>
        public int[] zasobyStartowe = { 2000, 10, 10, 0, 0 };
        /// <summary>The resource piles (Zasoby): what, how much, where.</summary>
        public (string nazwa, int ilosc, Vector3 miejsce)[] stosy = new (string, int, Vector3)[0];
        /// <summary>The mines and armouries (BudynkiNaMapie): what, the income, where.</summary>
        public (string nazwa, int przychod, Vector3 miejsce)[] kopalnie = new (string, int, Vector3)[0];
        /// <summary>The armouries with an upgrade shop (Zbrojownie), the shrines (Kapliczka) and the adventure buildings (BudynkiPrzygody).</summary>
        public Vector3[] zbrojownie = new Vector3[0], kapliczki = new Vector3[0], przygody = new Vector3[0];
        /// <summary>The neutral armies (NeutralArmii): where, their supply. One next to a pile, a building or a village guards it.</summary>
        public (Vector3 miejsce, int zaopatrzenie)[] neutralne = new (Vector3, int)[0];
        /// <summary>The danger zones (StrefaZagrożenia): the cell that springs the ambush, where its army stands, its supply.</summary>
        public (Vector3 strefa, Vector3 armia, int zaopatrzenie)[] zasadzki = new (Vector3, Vector3, int)[0];
        /// <summary>The battle test map (scene 6): the camera jumps to the battlefield (Przenies), the computer plays the
        /// player's army (AIbase), and a dialogue starts when the first neutral unit dies (DialogOnDeath).</summary>
        public bool testBitwy;
        /// <summary>Where a dialogue zone (DialogBox) stands after which the woodcutters build their hut for wood (BudowaniePrzygody).</summary>
        public Vector3? budowaniePrzygody;
        /// <summary>A unit type of the map's own (UnikalnaJednostka), made from the hero's attributes, in place of the Ludzie crossbowmen.</summary>
        public bool unikalnaJednostka;
        /// <summary>The second player can be the computer (Sara): the guarded piles, mines and villages are her targets.</summary>
        public bool bot;
        /// <summary>The tutorial map (scene 8): the player is Ludzie with no faction choice or description (Samouczkowe),
        /// the hints are on and a reminder (Przypominajka) rises over the start.</summary>
        public bool samouczek;
        /// <summary>A story chapter: the scene its victory opens next, whether its starting army is drawn, its own scripts (given player 0).</summary>
        public int kolejnyRozdzial;
        public bool bezLosowania;
        public System.Action<MenadzerGracza> rozdzial;
        /// <summary>Where the first army stands at the start, if not beside the capital with the others.</summary>
        public Vector3? pierwszaArmia;
        /// <summary>The preset buildings of player 0's capital (BudynkiStartowe), if the map has them.</summary>
        public bool budynkiStartowe;
    }

    public static class ScenaMapy
    {
        /// <summary>The tile, fog and marker prefabs (assets: outside every scene, cloned by Instantiate).</summary>
        static GameObject kratka, cegielka, znacznik, sadzonka;

        static void Prefabrykaty()
        {
            if (kratka) return;
            znacznik = new GameObject("Znacznik") { prefab = true };
            znacznik.AddComponent<Znacznik>();
            znacznik.AddComponent<SpriteRenderer>();
            znacznik.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
            znacznik.layer = 2;

            kratka = new GameObject("Kratka") { prefab = true };
            var k = kratka.AddComponent<KratkaTerenu>();
            kratka.AddComponent<SpriteRenderer>();
            kratka.AddComponent<BoxCollider2D>();
            kratka.tag = "Teren";
            k.Znacznik = znacznik;
            k.kolorek = new Color(0.6f, 1f, 0.6f);
            k.kolerekDwa = Color.white;

            sadzonka = new GameObject("Sadzonka") { prefab = true };
            sadzonka.AddComponent<Sadzonka>();
            sadzonka.AddComponent<SpriteRenderer>();

            cegielka = new GameObject("Mgla") { prefab = true };
            var c = cegielka.AddComponent<Ciegiełka>();
            cegielka.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
            cegielka.AddComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
            c.widziMnie = new bool[2];
            c.widzialMnie = new bool[2];
            c.ostatnioWidziany = new[] { -5, -5 };
        }

        public static void Buduj(Mapa mapa)
        {
            Prefabrykaty();
            var tag = Object.FindObjectOfType<TurnAndGame>();
            var mm = tag.movMan;
            mm.kratka = kratka;
            tag.manadzerWalki.kratka = kratka;
            mm.znacznik = znacznik;

            Nowy<KrańceMapy>("KraniecMin").transform.position = Vector3.zero;
            var max = Nowy<KrańceMapy>("KraniecMax");
            max.maks = true;
            max.transform.position = new Vector3(mapa.maks.x, mapa.maks.y, 0);
            mm.fog = Nowy<MgłaWojny>("MglaWojny");
            mm.fog.cegiełka = cegielka;
            mm.faktycznaKamera.eventMask = ~(1 << 8);

            Wybory(mapa);
            var pole = Walki.Pole(0, new Vector3(100, 0, 0));
            straznicy = new NeutralArmii[mapa.neutralne.Length];
            for (int i = 0; i < straznicy.Length; i++) straznicy[i] = Walki.Neutralna("Neutralna" + i, mapa.neutralne[i].miejsce, mapa.neutralne[i].zaopatrzenie);
            var wioski = new Ratusz[mapa.wioski.Length];
            for (int i = 0; i < wioski.Length; i++) wioski[i] = Wioska("Wioska" + i, mapa.wioski[i]);
            var budynki = new BudynkiNaMapie[mapa.kopalnie.Length];
            for (int i = 0; i < budynki.Length; i++) budynki[i] = Kopalnia(i, mapa.kopalnie[i]);
            for (int i = 0; i < mapa.stosy.Length; i++)
            {
                var z = Budynek<Zasoby>("Zasoby." + mapa.stosy[i].nazwa + i, mapa.stosy[i].miejsce);
                z.tag = "Znajdzka";
                z.nazwa = mapa.stosy[i].nazwa;
                z.ilosc = mapa.stosy[i].ilosc;
                z.kratka = kratka;
                z.mojStraznik = Straznik(z.transform.position);
                z.brakStrażnika = !z.mojStraznik;
                Wypelnij(z);
            }
            for (int i = 0; i < mapa.zbrojownie.Length; i++) Zbrojownia(i, mapa.zbrojownie[i]);
            for (int i = 0; i < mapa.kapliczki.Length; i++)
            {
                var k = Budynek<Kapliczka>("Kapliczka" + i, mapa.kapliczki[i]);
                k.wizjaDookola = Widzenie(k, 4f, 0, aktywny: false);
            }
            for (int i = 0; i < mapa.przygody.Length; i++) Przygoda("BudynekPrzygody" + i, mapa.przygody[i]);
            if (mapa.bot)
            {
                var siatka = Bot.Siatka();
                foreach (var cel in Object.FindObjectsOfType<MonoBehaviour>())
                {
                    var straznik = cel is Zasoby z ? z.mojStraznik : cel is BudynkiNaMapie b ? b.mojStraznik : cel is Ratusz r ? r.mojStraznik : null;
                    if (straznik && straznik.gameObject.activeSelf) Bot.Cel(cel, straznik, siatka);
                }
            }
            MenadzerGracza ostatni = null;
            for (int g = 0; g < mapa.gracze; g++)
            {
                var miejsce = Nowy<MiejsceStolicy>("MiejsceStolicy" + g);
                miejsce.numerGracza = g;
                miejsce.transform.position = mapa.stolice[g];
                var mg = ostatni = Gracz(g, mapa, tag);
                mg.ekspansje = wioski;
                mg.Budynki = budynki;
            }
            if (mapa.bot) Bot.Sara(ostatni, tag);
            tag.kolejnyRozdzial = mapa.kolejnyRozdzial;
            var pierwszy = Object.FindObjectsOfType<MenadzerGracza>().First(m => m.numerGracza == 0);
            pierwszy.bezLosowania = mapa.bezLosowania;
            mapa.rozdzial?.Invoke(pierwszy);
            if (mapa.strefaZwyciestwa.HasValue)
            {
                var strefa = Nowy<VictoryZone>("StrefaZwyciestwa");
                strefa.transform.position = mapa.strefaZwyciestwa.Value;
                strefa.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
                strefa.gameObject.layer = 2;
                tag.cele.objectiveText.text = "Dotrzyj armią do pola " + mapa.strefaZwyciestwa.Value.x + ", " + mapa.strefaZwyciestwa.Value.y;
            }
            if (mapa.najezdzca.HasValue)
            {
                var ai = Nowy<PoruszająceAI>("Najezdzca");
                ai.transform.position = mapa.najezdzca.Value;
                ai.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 5;
                ai.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
                ai.predkosc = 1;
                ai.manadzerTury = tag;
                ai.target = StrefaNa<TargetNeutral>("Najezdzca.cel", mapa.najezdzca.Value);
                ai.target.myAi = ai;
                ai.target.kratka = kratka;
                tag.cele.objectiveText.text = "Nie zostawiaj stolicy bez armii, gdy krąży najeźdźca";
            }
            if (mapa.zwiadowca.HasValue)
            {
                var zwiad = Nowy<PlayerControll>("Zwiadowca");
                zwiad.transform.position = mapa.zwiadowca.Value;
                zwiad.gameObject.AddComponent<SpriteRenderer>();
                zwiad.speed = 3;
            }
            for (int i = 0; i < mapa.zasadzki.Length; i++)
            {
                var z = StrefaNa<StrefaZagrożenia>("StrefaZagrozenia" + i, mapa.zasadzki[i].strefa);
                z.armia = Walki.Neutralna("Zasadzka" + i, mapa.zasadzki[i].armia, mapa.zasadzki[i].zaopatrzenie);
                Wypelnij(z);
            }
            if (mapa.budowaniePrzygody.HasValue)
            {
                var rozmowa = Dialogi.Dialog("Dialog.Drwale", ("Drwal", "Postawimy chatę, jeśli przyniesiesz pięć sztuk drewna.", false, true), ("Dowódca", "Weźcie, ile trzeba.", true, true));
                Dialogi.Strefa("DialogBox.Drwale", rozmowa, mapa.budowaniePrzygody.Value);
                var budowa = Nowy<BudowaniePrzygody>("BudowaniePrzygody");
                budowa.co = Obiekt("Chata", budowa, aktywny: false);
                budowa.co.AddComponent<SpriteRenderer>();
                budowa.co.transform.position = mapa.budowaniePrzygody.Value + new Vector3(-1, 1, 0);
                budowa.zaIle = 5;
                budowa.poDialogu = true;
                budowa.dialog = rozmowa;
            }
            Nowy<Bohaterska>("Bohaterska"); // the hero's unit grows with the hero's attributes
            if (mapa.unikalnaJednostka)
            {
                var u = Nowy<UnikalnaJednostka>("UnikalnaJednostka");
                (u.poziom, u.frakcja, u.bohaterska, u.nazwa, u.opis) = (2, 0, true, "Strzelec królewski", "Strzelec królewski, uczeń bohatera.");
                (u.atak, u.obrona, u.predkosc, u.inicjatywa, u.obrazeniaMin, u.obrazeniaMaks, u.kryt, u.zycie) = (8, 6, 4, 7, 5, 10, 12, 40);
                (u.koszt, u.zaopatrzenie, u.zasieg, u.strzelec, u.bonusPrzeciwkoLekkim) = (700, 4, 3, true, 2);
            }
            if (mapa.samouczek)
            {
                Nowy<Samouczkowe>("Samouczkowe");
                Object.FindObjectOfType<Wybory>().brakWyboruRasy = true;
                Object.FindObjectOfType<Menu>().tutorial.isOn = true;
                var p = Nowy<Przypominajka>("Przypominajka", ScenaMenu.hud);
                p.wyswietlenie = Nowy<TMPro.TextMeshProUGUI>("Przypominajka.tekst", p);
                p.wyswietlenie.text = "Najedź na stolicę, wioskę lub wroga, aby poznać wskazówkę.";
                (p.gdzie, p.speed, p.czasZycia) = (new Vector3(400, 300, 0), 20, 3);
            }
            if (mapa.testBitwy)
            {
                Nowy<Przenies>("Przenies").polaBitwy = new[] { pole.środekPlanszy };
                Nowy<AIbase>("AIbase");
                var smierc = Nowy<DialogOnDeath>("DialogOnDeath");
                smierc.kto = straznicy[0].jednostkiNeutralne[0];
                smierc.co = Dialogi.Dialog("DialogOnDeath.co", ("Strażnik", "Padł pierwszy z nas!", false, true), ("Dowódca", "Naprzód, nie zatrzymujcie się.", true, true));
            }
            if (mapa.budynkiStartowe)
            {
                var b = Nowy<BudynkiStartowe>("BudynkiStartowe");
                b.wymianaZasobów = b.lvl1 = true;
                b.bonusZłoto = 500;
            }
            var ziemia = Nowy<SprowadzNaZiemie>("SprowadzNaZiemie");
            ziemia.spadaj = tag.wszystkieStolice[0].gameObject;
        }

        /// <summary>An adventure building (BudynkiPrzygody) that an army next to it builds for 500 gold and 5 wood; what it builds is hidden till then.</summary>
        public static BudynkiPrzygody Przygoda(string nazwa, Vector3 miejsce)
        {
            var b = Budynek<BudynkiPrzygody>(nazwa, miejsce);
            b.płótno = b.gameObject.AddComponent<Canvas>();
            b.coto = Obiekt(nazwa + ".coto", b, aktywny: false);
            b.coto.AddComponent<SpriteRenderer>();
            b.kosztZłoto = 500;
            b.kosztDrewno = 5;
            Pole<Button>(b, "przycisk", b, aktywny: false);
            return b;
        }

        static void Wybory(Mapa mapa)
        {
            int n = mapa.gracze;
            var w = Nowy<Wybory>("Wybory");
            w.liczbaGraczy = n;
            w.PvP = mapa.pvp;
            w.kolorGraca = new Color[n];
            w.nazwaGraca = new string[n];
            var rasa = Pole<GameObject>(w, "Rasa", w);
            var trudnosc = Pole<GameObject>(w, "poziomTrudnosci", w);
            var nazwaIKolor = Pole<GameObject>(w, "nazwaIKolor", w);
            w.wyborFrakcji = new Dropdown[n];
            w.nazwa = new InputField[n];
            w.red = new Slider[n]; w.green = new Slider[n]; w.blue = new Slider[n];
            w.próbnik = new Image[n];
            var kolory = new[] { new Color(0.2f, 0.4f, 1f), new Color(1f, 0.2f, 0.2f) };
            for (int g = 0; g < n; g++)
            {
                Pole<Dropdown>(w, "wyborFrakcji", rasa, g).options.AddRange(new[] { new Dropdown.OptionData("Ludzie"), new Dropdown.OptionData("Mroczni"), new Dropdown.OptionData("Las") });
                Pole<InputField>(w, "nazwa", nazwaIKolor, g);
                Pole<Slider>(w, "red", nazwaIKolor, g).value = kolory[g].r;
                Pole<Slider>(w, "green", nazwaIKolor, g).value = kolory[g].g;
                Pole<Slider>(w, "blue", nazwaIKolor, g).value = kolory[g].b;
                Pole<Image>(w, "próbnik", nazwaIKolor, g);
            }
            var t = Pole<Dropdown>(w, "wyborTrudnosci", trudnosc);
            t.options.AddRange(new[] { new Dropdown.OptionData("Łatwy"), new Dropdown.OptionData("Normalny"), new Dropdown.OptionData("Trudny") });
            t.value = 1;
        }

        static NeutralArmii[] straznicy;
        /// <summary>The map's neutral armies, in the Mapa's order, and the map tile prefab: for the chapters' scripts.</summary>
        public static NeutralArmii[] Straznicy => straznicy;
        public static GameObject Kratka => kratka;

        /// <summary>The neutral army next to a place (its guard), if there is one.</summary>
        static NeutralArmii Straznik(Vector3 miejsce) => System.Array.Find(straznicy, n => Vector3.Distance(n.transform.position, miejsce) < 1.5f);

        static BudynkiNaMapie Kopalnia(int i, (string nazwa, int przychod, Vector3 miejsce) dane)
        {
            var b = Budynek<BudynkiNaMapie>("Kopalnia." + dane.nazwa + i, dane.miejsce);
            b.nazwa = dane.nazwa;
            b.przychod = dane.przychod;
            b.aktywnyDlaGracza = new bool[2];
            b.ramka = Obiekt("Ramka", b);
            b.ramka.AddComponent<SpriteRenderer>();
            b.wizja = Widzenie(b, 3f, 0);
            b.dzewo = sadzonka;
            b.mojStraznik = Straznik(dane.miejsce) ?? Nowy<NeutralArmii>("Straznik", b, aktywny: false);
            return Wypelnij(b);
        }

        static void Zbrojownia(int i, Vector3 miejsce)
        {
            var z = Budynek<Zbrojownie>("Zbrojownia" + i, miejsce);
            z.ramka = Nowy<SpriteRenderer>("Ramka", z);
            z.mojStraznik = Straznik(miejsce);
            z.brakStraznika = !z.mojStraznik;
            var panel = Pole<GameObject>(z, "panel", ScenaMenu.hud, aktywny: false);
            Pole<Button>(z, "krzyzyk", panel);
            z.ulepszenia = new Button[7];
            for (int u = 0; u < 7; u++) Pole<Button>(z, "ulepszenia", panel, u);
            // what each upgrade costs and gives: a resource, its amount, a stat, its amount, the unit tier
            z.rodajZasobu = new[] { "Drewno", "Zelazo", "Krysztaly", "Jasnostal", "Drewno", "Zelazo", "Krysztaly" };
            z.koszt = new[] { 10, 10, 3, 3, 5, 5, 2 };
            z.rodzajUpg = new[] { "Atak", "Obrona", "Inicjatywa", "Predkosc", "Obrazenia", "Zycie", "Szczescie" };
            z.iloscUpg = new[] { 1, 1, 1, 1, 1, 5, 5 };
            z.poziom = new[] { 0, 0, 1, 1, 2, 2, 0 };
            Wypelnij(z);
        }

        static Ratusz Wioska(string nazwa, Vector3 miejsce)
        {
            var r = Budynek<Ratusz>(nazwa, miejsce);
            r.ramka = Obiekt("Ramka", r);
            r.ramka.AddComponent<SpriteRenderer>();
            r.wizja = Widzenie(r, 3f, 0);
            r.mojStraznik = Straznik(miejsce) ?? Nowy<NeutralArmii>("Straznik", r, aktywny: false);
            // the panel and its buttons are the shared SzkieletEkspansja's, as Ratusz.Start takes them
            var szkielet = ScenaMenu.ekspansja;
            foreach (var f in typeof(SzkieletEkspansja).GetFields())
                typeof(Ratusz).GetField(f.Name)?.SetValue(r, f.GetValue(szkielet));
            r.exitButton = szkielet.wyjscie;
            r.zbudowany = szkielet.zbudowano;
            return Wypelnij(r);
        }

        static MenadzerGracza Gracz(int g, Mapa mapa, TurnAndGame tag)
        {
            var typy = ScenaMenu.typyGraczy;
            var panelArmii = ScenaMenu.panelArmii;
            var mg = Nowy<MenadzerGracza>("Gracz" + g);
            mg.transform.position = mapa.stolice[g] + new Vector3(0, 1, 0);
            mg.numerGracza = g;
            mg.startowe = 20;
            mg.maksymalneZaopatrzenie = mg.zaopatrzenieStolicy = 30; // the turn end copies it; turn 1 has it too
            mg.złoto = mapa.zasobyStartowe[0];
            mg.drewno = mapa.zasobyStartowe[1];
            mg.zelazo = mapa.zasobyStartowe[2];
            mg.krysztaly = mapa.zasobyStartowe[3];
            mg.jasnostal = mapa.zasobyStartowe[4];
            mg.typy = typy;
            mg.stolicaGracza = tag.wszystkieStolice[g];
            var bohater = Nowy<Bohater>("Bohater" + g, mg);
            bohater.mojGracz = mg;
            bohater.poziom = 1;
            var szkielet = ScenaMenu.szkielet;
            bohater.atakText = szkielet.atak;
            bohater.obronaText = szkielet.obrona;
            bohater.zarzadzanieText = szkielet.zarzadzanie;
            bohater.inteligencjaText = szkielet.inteligencja;
            bohater.panelDodania = szkielet.panelUmiejetnosci;
            bohater.plusAtak = szkielet.plusAtak;
            bohater.plusObrona = szkielet.plusObrona;
            bohater.plusZarzadzanie = szkielet.plusZarzadzanie;
            bohater.plusInteligencja = szkielet.plusInteligencja;
            bohater.xpbar = szkielet.xpBar;
            Wypelnij(bohater);
            mg.mojBohater = bohater;
            mg.armieGracza = new Armia[6];
            for (int a = 0; a < 6; a++)
            {
                var armia = Nowy<Armia>("Armia" + g + "." + a, mg);
                armia.transform.position = a == 0 && mapa.pierwszaArmia.HasValue ? mapa.pierwszaArmia.Value : mg.transform.position;
                armia.tag = "Armia";
                armia.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 5;
                armia.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
                armia.gameObject.AddComponent<KolizjaArmii>().mojaArmia = armia;
                var interakcja = Obiekt("Interakcja", armia);
                interakcja.tag = "Interakcja";
                interakcja.layer = 2;
                interakcja.AddComponent<CircleCollider2D>().radius = 0.75f;
                armia.wizja = Widzenie(armia, 4f, g);
                armia.oznaczenie = Obiekt("Oznaczenie", armia);
                armia.maxPoints = 6;
                armia.movementPoints = 6;
                armia.aktywnosc = a == 0;
                armia.nazwaArmii = "Armia " + (a + 1);
                armia.typy = typy;
                armia.interfejs = panelArmii;
                armia.interfejsArmii = panelArmii.Interfays;
                armia.wpisywanieNazwy = panelArmii.wpisywanie;
                armia.jednostki = new OddziałJednostek[5];
                for (int j = 0; j < 5; j++)
                {
                    var o = armia.jednostki[j] = Nowy<OddziałJednostek>("Oddzial" + j, armia);
                    o.typy = typy;
                    o.typZero = typy.typZero;
                    o.typ = typy.typZero;
                    o.bonusyDoStatystyk = new int[5];
                    o.zasieg = Nowy<ZasięgAtaku>("Zasieg", o);
                    o.zasieg.mojaJednostka = o;
                    o.mojeUczestnictwo = armia;
                    Walki.Oddzial(o);
                    Wypelnij(o.zasieg);
                    Wypelnij(o);
                }
                Wypelnij(armia);
                mg.armieGracza[a] = armia;
            }
            Wypelnij(mg);
            return mg;
        }
    }
}
