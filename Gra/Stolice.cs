// The capitals (Stolica), one per player, kept across scenes: the map object with its zone, vision and frame,
// and its panels (main, buildings, units, trade, research, market) with the eight buildings that can be built.
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    /// <summary>
    /// Builds one capital per call: the map object with its zone, vision and frame, then every
    /// panel and array field named in the tables below, then the eight buildings and the two
    /// pop-ups.
    /// </summary>
    public static class Stolice
    {
        /// <summary>
        /// Each entry names a panel field of Stolica and the fields created inside that panel.
        /// Stolica picks each panel's parent by its name, so a renamed panel also changes where it
        /// goes.
        /// </summary>
        static readonly (string panel, string[] pola)[] panele =
        {
            ("PanelStolicy", new[] { "przyciskBudynki", "przyciskJednostki", "przyciskSurowce", "przyciskWrocMain", "przyciskWUlepszenia", "wolnyRynek" }),
            ("PanelBudowy", new[] { "przyciskWrocBudowa", "budynekJednostkaJeden", "budynekJednostkaDwa", "budynekJednostkaTrzy", "budynekNaZloto",
                                    "budynekNaZaopatrzenie", "budynekWymian", "budynekUlepszen", "budynekPrzychodu" }),
            ("opisBudynku", new[] { "nazwa", "kosztZloto", "kosztDrewno", "kosztZelazo", "kosztKrysztaly", "kosztJasnostal", "opis", "wyjscieOpis", "kupno" }),
            ("PanelJednostek", new[] { "wyjscieZJednostek", "kuponJeden", "kuponDwa", "kupotTrzy" }),
            ("infoOJednostkach", new[] { "infoNazwa", "infoAtak", "infoObrona", "infoPredkosc", "infoInicjatywa", "infoObrazenia", "infoKryt",
                                         "infoZycie", "koszt", "zaopatrzenie", "opisJednostki", "wyjscie" }),
            ("PanelWymiany", new[] { "wyjscieZWymiany", "zlotoPrzed", "zlotoPo", "ZelazoPrzed", "ZelazoPo", "DrewnoPrzed", "DrewnoPo", "KrysztalyPrzed",
                                     "KrysztalyPo", "JasnostalPrzed", "JasnostalPo", "cosPrzed", "zaCosPo", "plusDuzy", "minusDuzy", "potwierdzenieWymiany" }),
            ("panelUlepszen", new[] { "atakNapis", "obronaNapis", "toTrzecieNapis", "atakButton", "obronaButton", "toTrzecieButton", "wyjscieUlepszenia" }),
            ("panelRynku", new[] { "wyjscieRynek", "licznikR", "wartoscRynku" }),
        };
        /// <summary>
        /// Array fields of Stolica, the panel field that holds them and their length. That panel
        /// must be in panele, because its field is read as the parent.
        /// </summary>
        static readonly (string pole, string panel, int n)[] tablice =
        {
            ("nazwaJednostki", "PanelJednostek", 3), ("przyciskMinus", "PanelJednostek", 3), ("przyciskPlus", "PanelJednostek", 3),
            ("liczbaJednostek", "PanelJednostek", 3), ("kosztJednostek", "PanelJednostek", 3), ("przyciskInfo", "PanelJednostek", 3),
            ("przyciskZatwierdz", "PanelJednostek", 3), ("czasBadan", "panelUlepszen", 3), ("szanseRynkuCywilne", "panelRynku", 4),
            ("szanseRynkuWojskowe", "panelRynku", 4), ("wartosciCywilne", "panelRynku", 4), ("wartosciWojskowe", "panelRynku", 4),
        };
        // name per faction, cost in gold, wood, iron; crystals, brightsteel; how many times
        static readonly (string[] nazwa, int zloto, int drewno, int zelazo, int krysztaly, int jasnostal, int razy)[] budynki =
        {
            (new[] { "Targowisko", "Czarny rynek", "Wymiana darów" }, 800, 5, 0, 0, 0, 1),
            (new[] { "Kuźnia", "Krypta badań", "Gaj wiedzy" }, 1000, 5, 5, 1, 0, 1),
            (new[] { "Koszary", "Nora goblinów", "Polana driad" }, 500, 5, 0, 0, 0, 1),
            (new[] { "Strzelnica", "Psiarnia", "Szkółka" }, 1200, 5, 5, 0, 0, 1),
            (new[] { "Zakon", "Cmentarzysko", "Stary gaj" }, 2500, 10, 10, 1, 1, 1),
            (new[] { "Skarbiec", "Skarbiec", "Święte drzewo" }, 1500, 5, 5, 0, 0, 1),
            (new[] { "Spichlerz", "Spiżarnia", "Zielnik" }, 700, 5, 0, 0, 0, 3),
            (new[] { "Ratusz", "Kaplica ofiar", "Matecznik" }, 1000, 5, 5, 0, 0, 3),
        };

        /// <summary>
        /// g is the player index; it goes into the capital's number and the object names.
        /// </summary>
        public static Stolica Stolica(int g, GameObject gra, TurnAndGame tag)
        {
            var s = Nowy<Stolica>("Stolica" + g, gra);
            // Sorting order 4 draws the capital below neutral armies, which Walki.Neutralna gives
            // order 5.
            s.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 4;
            s.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
            s.statsy = s.gameObject.AddComponent<StatystykiStolica>();
            // Three slots each, the same count as the unit and research arrays set below.
            s.statsy.jednostka = new bool[3];
            s.statsy.ulepszenie = new int[3];
            s.numerGracza = g;
            s.manadzerTury = tag;
            s.movMan = tag.movMan;
            s.mojeTypy = ScenaMenu.typyGraczy;
            s.kolorJeden = new Color(0.72f, 0.45f, 0.2f);
            s.kolorDwa = new Color(1f, 0.84f, 0f);
            s.strefa = Nowy<StrefaStolicy>("Strefa", s);
            // Layer 2 is Unity's built-in Ignore Raycast layer, so the zone's trigger circle of
            // radius 1 does not take raycasts aimed at the capital's 1.5 box.
            s.strefa.gameObject.layer = 2;
            s.strefa.tag = "StrefaMiasta";
            s.strefa.gameObject.AddComponent<CircleCollider2D>().radius = 1f;
            s.strefa.manadzerTury = tag;
            s.strefa.armiaZero = s.strefa.armiaWStrefie = ScenaMenu.armiaZero;
            s.wizja = Widzenie(s, 5f, g, aktywny: false);
            s.ramka = Obiekt("Ramka", s);
            s.ramka.AddComponent<SpriteRenderer>();
            foreach (var (panel, pola) in panele)
            {
                // the units' description shows from the capital, the army panel and a battle (KratkaWalki), so it stands beside the capital's panel
                var p = Pole<GameObject>(s, panel, panel == "PanelStolicy" || panel == "infoOJednostkach" ? s : panel == "opisBudynku" ? s.PanelBudowy : s.PanelStolicy, aktywny: false);
                foreach (var pole in pola) Pole<Component>(s, pole, p);
            }
            foreach (var (pole, panel, n) in tablice)
            {
                // The array is made with the field's element type and length n, then filled slot
                // by slot under its panel. For example, szanseRynkuCywilne gets four entries under
                // panelRynku.
                var f = typeof(Stolica).GetField(pole);
                f.SetValue(s, System.Array.CreateInstance(f.FieldType.GetElementType(), n));
                var rodzic = (GameObject)typeof(Stolica).GetField(panel).GetValue(s);
                for (int i = 0; i < n; i++) Pole<Component>(s, pole, rodzic, i);
            }
            // Each research bar has a maximum of 3.
            foreach (var b in s.czasBadan) b.maxValue = 3;
            s.badanie = new bool[3];
            s.dzienBadania = new int[3];
            s.cenaZaJednostki = new int[3];
            s.liczbaJednostki = new int[3];
            // Each side starts with four market odds of 25, which add up to 100.
            s.bazoweCywilne = new[] { 25f, 25f, 25f, 25f };
            s.bazoweWojskowe = new[] { 25f, 25f, 25f, 25f };
            s.maleSzanse1 = new[] { 5f, 10f, 15f };
            s.doZbudowania = new BudynkiZeStolicy[8];
            for (int i = 0; i < 8; i++)
            {
                var d = budynki[i];
                // One building object per budynki row, placed under PanelBudowy; row i is building
                // i.
                var b = s.doZbudowania[i] = Nowy<BudynkiZeStolicy>("Stolica" + g + ".budynek" + i, s.PanelBudowy);
                b.nazwa = d.nazwa;
                // One description per faction, in faction order 0 to 2, built from that faction's
                // name.
                b.opis = new[] { "Budynek " + d.nazwa[0] + ".", "Budynek " + d.nazwa[1] + ".", "Budynek " + d.nazwa[2] + "." };
                // For row 7, with 1000 gold, the gold costs become 1000, 2000 and 3000; every
                // other row repeats its one cost three times.
                b.kosztZloto = i != 7 ? new[] { d.zloto, d.zloto, d.zloto } : new[] { d.zloto, d.zloto * 2, d.zloto * 3 }; // by faction; the income levels by level
                b.kosztDrewno = new[] { d.drewno, d.drewno, d.drewno };
                b.kosztZelazo = new[] { d.zelazo, d.zelazo, d.zelazo };
                b.kosztKrysztaly = d.krysztaly;
                b.kosztJasnostal = d.jasnostal;
                // Rows 6 and 7 have 3, every other row 1.
                b.ileRazy = d.razy;
                Wypelnij(b);
            }
            // Two pop-ups per capital, both created hidden.
            s.popy = new PopUP[2];
            for (int i = 0; i < 2; i++)
            {
                var p = s.popy[i] = Nowy<PopUP>("Stolica" + g + ".popy[" + i + "]", s, aktywny: false);
                Wypelnij(p);
            }
            // Runs last, after every named panel field of the capital is set.
            WypelnijPod(s, s.PanelStolicy);
            return s;
        }
    }
}
