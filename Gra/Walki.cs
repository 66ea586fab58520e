// The tactical battle (ManadzerWalki): its interface, the effects' prefabs, the neutral armies' shared encounter
// panel (SzkieletNeutral), each unit's battle parts, the battlefields (PoleWalki) and the neutral armies.
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    /// <summary>
    /// Builds the battle objects: the shared effect prefabs once, the battle manager and the
    /// neutral encounter skeleton in scene 0, and the battlefields, unit battle parts and neutral
    /// armies when these are requested.
    /// </summary>
    public static class Walki
    {
        /// <summary>The battle cell, the damage number, the shield and the heal effect (assets cloned by Instantiate).</summary>
        static GameObject kratkaWalki, obrazenia, tarcza, leczenie;

        /// <summary>
        /// Both Buduj and Pole call this. The kratkaWalki check makes every later call return at
        /// once, so the four static fields keep the objects made on the first call.
        /// </summary>
        static void Prefabrykaty()
        {
            if (kratkaWalki) return;
            kratkaWalki = new GameObject("KratkaWalki") { prefab = true, tag = "KratkaWalki" };
            var k = kratkaWalki.AddComponent<KratkaWalki>();
            kratkaWalki.AddComponent<SpriteRenderer>();
            // A 0.9 box is a little smaller than one unit, and the battlefield places its slots
            // one unit apart.
            kratkaWalki.AddComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
            k.małyTeleport = Nowy<ZnacznikWalki>("ZnacznikWalki", kratkaWalki);
            k.małyTeleport.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
            // The marker is on Ignore Raycast, like the unit colliders.
            k.małyTeleport.gameObject.layer = 2;
            k.Ramka = Obiekt("Ramka", kratkaWalki);
            k.Ramka.AddComponent<SpriteRenderer>();
            k.aktywnyKolor = new Color(0.6f, 1f, 0.6f);
            k.brakKoloru = Color.white;
            k.zwiazanieKolor = new Color(1f, 0.6f, 0.2f);
            k.zasiegowe = new Color(1f, 0.8f, 0.8f);
            k.kolorAktualna = Color.yellow;
            k.kolorCel = Color.red;

            obrazenia = new GameObject("Obrazenia") { prefab = true };
            var d = obrazenia.AddComponent<DamageEfect>();
            d.wyswietlenie = Nowy<Text>("Obrazenia.liczba", obrazenia);
            // The damage number moves at 1 and has a czasZycia of 1.
            d.speed = 1;
            d.czasZycia = 1;

            tarcza = new GameObject("Tarcza") { prefab = true };
            tarcza.AddComponent<SpriteRenderer>();
            var z = tarcza.AddComponent<ZnikajacaTarcza>();
            z.predkoscZnikania = 1.2f;
            z.okres = 0.1f;
            // The shield and the heal effect each get a DestroyOverTime with czasZycia 1.
            tarcza.AddComponent<DestroyOverTime>().czasZycia = 1;

            leczenie = new GameObject("Leczenie") { prefab = true };
            leczenie.AddComponent<SpriteRenderer>();
            leczenie.AddComponent<DestroyOverTime>().czasZycia = 1;
        }

        /// <summary>ManadzerWalki and the encounter skeleton in scene 0; the battle's interface lives in UIwalki.</summary>
        public static void Buduj(ManadzerWalki w, TurnAndGame tag, MovementManager mm, GameObject gra, MusicManadzer muzyka)
        {
            // Runs first, because the effect prefabs are assigned to the manager below.
            Prefabrykaty();
            var ui = mm.UIwalki;
            w.manadzerTury = tag;
            w.delayIle = 0.5f;
            w.speed = 4;
            w.mnoznikSpeedu = 1;
            w.kolorAtaku = new Color(0.2f, 0.4f, 1f);
            w.kolorObrony = new Color(1f, 0.2f, 0.2f);
            w.armiaAtakujaca = new OddziałJednostek[5];
            w.armiaBroniaca = new OddziałJednostek[5];
            // All ten battle slots start on the players' zero unit; the same object fills both
            // arrays.
            for (int i = 0; i < 5; i++) w.armiaAtakujaca[i] = w.armiaBroniaca[i] = ScenaMenu.typyGraczy.jednostkaZero;
            // Ten entries: five attackers plus five defenders, the same count as shields below.
            w.wartosci = new int[10];
            w.numer = new int[10];
            // Room for two battlefields.
            w.polaWalki = new PoleWalki[2];
            w.dmgEfect = obrazenia;
            w.tarczka = tarcza;
            w.leczenieEfekt = leczenie;
            w.miejsceZaczecia = Obiekt("ManadzerWalki.miejsceZaczecia", gra);
            Pole<GameObject>(w, "ładowanie", gra, aktywny: false);
            var podsumowanie = Pole<GameObject>(w, "podsumowanieWalki", gra, aktywny: false);
            foreach (var p in new[] { "zwyciestwoPorazka", "walczyloAtak", "walczyloObrona", "stratyAtak", "stratyObrony", "pozostaloAtak", "pozostaloObrona",
                                      "doswiadczenieAtak", "doswiadczenieObrona", "przyciskOk" })
                Pole<Component>(w, p, podsumowanie);
            // The status graphic and its count text start hidden inside UIwalki.
            Pole<GameObject>(w, "statusGraf", ui, aktywny: false);
            Pole<Text>(w, "iloscNaStatusie", w.statusGraf);
            w.atak = new LiczbaJednostek[5];
            w.obrona = new LiczbaJednostek[5];
            // Five hidden counters per side, made by Licznik under UIwalki.
            for (int i = 0; i < 5; i++) { w.atak[i] = Licznik("ManadzerWalki.atak[" + i + "]", ui); w.obrona[i] = Licznik("ManadzerWalki.obrona[" + i + "]", ui); }
            w.shields = new GameObject[10];
            for (int i = 0; i < 10; i++) Pole<GameObject>(w, "shields", ui, i, aktywny: false);
            // The battle log lives in UIwalki with six text lines and a flag for each.
            var log = w.zapiski = Nowy<BattleLog>("BattleLog", ui);
            log.teksty = new Text[6];
            log.czyJest = new bool[6];
            Pole<GameObject>(log, "panel", ui);
            for (int i = 0; i < 6; i++) Pole<Text>(log, "teksty", log.panel, i);
            Wypelnij(log);
            WypelnijPod(w, ui);

            // SzkieletNeutral takes the encounter panel, portraits and buttons from
            // MovementManager, so this must run after Ruch has built them.
            var s = Nowy<SzkieletNeutral>("SzkieletNeutral", gra);
            s.panelSpotkania = mm.panelSpotkania;
            s.jednostkaAtakujacy = mm.armiaAtakujaca;
            s.jednostkaBroniacy = mm.armiaBroniaca;
            s.walka = mm.doBoju;
            s.anulujWalki = mm.anuluj;
            s.global = ScenaMenu.typyNeutralne;
            s.walki = w;
            s.muzyka = muzyka;
            s.manadzerTury = tag;
        }

        static LiczbaJednostek Licznik(string nazwa, GameObject ui)
        {
            // A hidden counter with an Image, a number and two bars, health and shield, each with
            // a maximum of 1.
            var l = Nowy<LiczbaJednostek>(nazwa, ui, aktywny: false);
            l.gameObject.AddComponent<Image>();
            l.speed = 10;
            l.liczba = Nowy<Text>(nazwa + ".liczba", l);
            (l.pasekZycia = Nowy<Slider>(nazwa + ".pasekZycia", l)).maxValue = 1;
            (l.pasekTarczy = Nowy<Slider>(nazwa + ".pasekTarczy", l)).maxValue = 1;
            return l;
        }

        /// <summary>A unit's battle parts: its collider tagged "Jednostka" (passed over by the mouse), its nine models
        /// (three tiers of three factions), the point that its counter follows, its probe and its range arrays.</summary>
        public static void Oddzial(OddziałJednostek o)
        {
            // The unit's tag, and layer 2, which Unity ignores for raycasts.
            o.tag = "Jednostka";
            o.gameObject.layer = 2;
            o.gameObject.AddComponent<CircleCollider2D>().radius = 0.01f; // a point: a unit stands on one cell and crosses no corner of another
            o.modeleJednostek = new ModelJednostki[9];
            for (int m = 0; m < 9; m++)
            {
                // Each model starts hidden; it keeps its sprite renderer in takToJa, its own
                // object in model and its unit in ja.
                var model = o.modeleJednostek[m] = Nowy<ModelJednostki>("Model" + m, o, aktywny: false);
                model.takToJa = model.gameObject.AddComponent<SpriteRenderer>();
                model.model = model.gameObject;
                model.ja = o;
            }
            o.punktŚledzia = Obiekt("PunktSledzia", o);
            // The probe starts hidden with a 0.3 circle on the Ignore Raycast layer.
            o.probiusz = Nowy<Próbnik>("Probnik", o, aktywny: false);
            o.probiusz.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
            o.probiusz.gameObject.layer = 2;
            o.probiusz.speed = 5;
            // Five range slots, one per enemy unit. o.zasieg must already be set; Neutralna
            // creates it before calling this method.
            o.zasieg.numeryCeli = new int[5];
            o.zasieg.odleglosci = new float[5];
            o.zasieg.atakZasiegowy = new bool[5];
        }

        /// <summary>A battlefield of 10×6 cells with its corner at MIN: the attackers on the left column, the defenders on the right.</summary>
        public static PoleWalki Pole(int numer, Vector3 min)
        {
            Prefabrykaty();
            var p = Nowy<PoleWalki>("PoleWalki" + numer);
            p.numer = p.numerPola = numer;
            p.kratkaWalki = kratkaWalki;
            p.PunktMin = Obiekt("PunktMin", p);
            p.PunktMin.transform.position = min;
            p.PunktMaks = Obiekt("PunktMaks", p);
            // With min at (0, 0, 0), PunktMaks lands at (10, 6, 0) and the centre at (5, 3, 0).
            p.PunktMaks.transform.position = min + new Vector3(10, 6, 0);
            p.środekPlanszy = Obiekt("SrodekPlanszy", p);
            p.środekPlanszy.transform.position = min + new Vector3(5, 3, 0);
            p.miejscaNaAtakujace = new GameObject[5];
            p.miejscaNaBroniace = new GameObject[5];
            // Slot i stands at height i + 0.5, with attackers at x 1.5 and defenders at x 8.5.
            // With min (0, 0, 0), slot 2 sits at (1.5, 2.5) and (8.5, 2.5); the five rows use y
            // 0.5 to 4.5 of the six.
            for (int i = 0; i < 5; i++)
            {
                (p.miejscaNaAtakujace[i] = Obiekt("MiejsceAtak" + i, p)).transform.position = min + new Vector3(1.5f, 0.5f + i, 0);
                (p.miejscaNaBroniace[i] = Obiekt("MiejsceObrona" + i, p)).transform.position = min + new Vector3(8.5f, 0.5f + i, 0);
            }
            return p;
        }

        /// <summary>A neutral army of the given supply on its own cell (the tile under it goes: "Znajdzka"); it fights on battlefield POLE.</summary>
        public static NeutralArmii Neutralna(string nazwa, Vector3 miejsce, int zaopatrzenie, int pole = 0)
        {
            var n = Nowy<NeutralArmii>(nazwa);
            n.transform.position = miejsce;
            n.tag = "Znajdzka";
            // Sorting order 5 draws the neutral army above the capitals, which have order 4.
            n.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 5;
            n.gameObject.AddComponent<BoxCollider2D>();
            n.zaopatrzenie = zaopatrzenie;
            // liczbaOddziałow is 3, while the arrays below have five slots.
            n.liczbaOddziałow = 3;
            n.numerPola = pole;
            n.jednostkaAtakujacy = new Image[5];
            n.jednostkaBroniacy = new Image[5];
            n.jednostkiNeutralne = new OddziałJednostek[5];
            var typy = ScenaMenu.typyNeutralne;
            for (int j = 0; j < 5; j++)
            {
                var o = n.jednostkiNeutralne[j] = Nowy<OddziałJednostek>("Oddzial" + j, n);
                o.typy = typy;
                o.typ = o.typZero = typy.typZero;
                o.bonusyDoStatystyk = new int[5];
                // The range object is created and linked to its unit before Oddzial fills its
                // arrays. Wypelnij(o.zasieg) and Wypelnij(o) follow in that order.
                o.zasieg = Nowy<ZasięgAtaku>("Zasieg", o);
                o.zasieg.mojaJednostka = o;
                Oddzial(o);
                Wypelnij(o.zasieg);
                Wypelnij(o);
            }
            return n; // the panel, its buttons and portraits come from SzkieletNeutral at Start
        }
    }
}
