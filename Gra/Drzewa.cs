// The skill trees (Drzewka): one tree of each faction for every player, under the Drzewka object; each faction's
// interface is built once in its panel and shared by the players' trees; the tree buttons open the panels.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    /// <summary>
    /// Builds one skill tree of each faction (Ludzie, Mroczni, Las) for every player under the
    /// Drzewka object, with the three faction panels. Buduj makes the panels and two shared
    /// templates, then loops over the players in order: player 0's trees get fresh skill buttons
    /// from Umiejetnosc, their skill data from the static tables via Umiejetnosci, and their
    /// windows from Pole and Opis. Each later tree is made by Drzewo, which copies player 0's skill
    /// and UI references, so index 0 must be built first. Last, the panels and map windows join the
    /// movement manager's interface list, which locks the map while any of them is open.
    /// </summary>
    public static class Drzewa
    {
        // the Ludzie skills: name, effect (DrzewkoLudzi.potwierdz), the skills that must be learnt first
        static readonly (string nazwa, string efekt, int[] wymagania)[] ludzie =
        {
            ("Podatki I", "Podatki", new int[0]), ("Podatki II", "Podatki", new[] { 0 }), ("Podatki III", "Podatki", new[] { 1 }), ("Podatki IV", "Podatki", new[] { 2 }),
            ("Pospolite ruszenie I", "PospoliteRuszenie", new int[0]), ("Pospolite ruszenie II", "PospoliteRuszenie", new[] { 4 }),
            ("Pospolite ruszenie III", "PospoliteRuszenie", new[] { 5 }), ("Pospolite ruszenie IV", "PospoliteRuszenie", new[] { 6 }),
            ("Opieka publiczna I", "OpiekaPubliczna", new int[0]), ("Opieka publiczna II", "OpiekaPubliczna", new[] { 8 }),
            ("Opieka publiczna III", "OpiekaPubliczna", new[] { 9 }), ("Opieka publiczna IV", "OpiekaPubliczna", new[] { 10 }),
            ("Darowizna I", "Darowizna", new[] { 0 }), ("Darowizna II", "Darowizna", new[] { 12 }),
            ("Sieć handlowa I", "SiecHandlowa", new int[0]), ("Sieć handlowa II", "SiecHandlowa", new[] { 14 }),
            ("Szkolenia praktyczne I", "SzkoleniaPraktyczne", new[] { 4 }), ("Szkolenia praktyczne II", "SzkoleniaPraktyczne", new[] { 16 }),
            ("Przesiedlenia", "Przesiedlenia", new[] { 8 }), ("Inspiracja", "Inspiracja", new[] { 8 }),
            ("Wolny rynek cywilny", "WolnyRynekCywilny", new int[0]), ("Wolny rynek wojskowy", "WolnyRynekWojskowy", new[] { 20 }),
            ("Służby królewskie", "SluzbyKrolewskie", new int[0]),
        };

        // the Mroczni skills (DrzewkoMroczni.potwierdz)
        static readonly (string nazwa, string efekt, int[] wymagania)[] mroczni =
        {
            ("Siła jednej woli I", "Siła jednej woli", new int[0]), ("Siła jednej woli II", "Siła jednej woli", new[] { 0 }),
            ("Siła jednej woli III", "Siła jednej woli", new[] { 1 }), ("Siła jednej woli IV", "Siła jednej woli", new[] { 2 }),
            ("Zbrodnie wojenne I", "Zbrodnie wojenne", new int[0]), ("Zbrodnie wojenne II", "Zbrodnie wojenne", new[] { 4 }),
            ("Zbrodnie wojenne III", "Zbrodnie wojenne", new[] { 5 }), ("Zbrodnie wojenne IV", "Zbrodnie wojenne", new[] { 6 }),
            ("Bez wytchnienia I", "Bez wytchnienia", new int[0]), ("Bez wytchnienia II", "Bez wytchnienia", new[] { 8 }),
            ("Bez wytchnienia III", "Bez wytchnienia", new[] { 9 }), ("Nowi rekruci I", "Nowi rekruci", new int[0]),
            ("Nowi rekruci II", "Nowi rekruci", new[] { 11 }), ("Bezwładność duszy I", "Bezwladnosc duszy", new int[0]),
            ("Bezwładność duszy II", "Bezwladnosc duszy", new[] { 13 }), ("Zbiorowa cierpliwość I", "Zbiorowa cierpliwosc", new int[0]),
            ("Zbiorowa cierpliwość II", "Zbiorowa cierpliwosc", new[] { 15 }), ("Wiedza to potęga", "Wiedza to potega", new[] { 0 }),
            ("Żywi oraz martwi I", "Zywi oraz martwi", new int[0]), ("Żywi oraz martwi II", "Zywi oraz martwi", new[] { 18 }),
            ("Żywi oraz martwi III", "Zywi oraz martwi", new[] { 19 }), ("Prace przymusowe I", "Prace przymusowe", new int[0]),
            ("Prace przymusowe II", "Prace przymusowe", new[] { 21 }),
        };
        // the Las skills (DrzewkoLas.potwierdz); the two Adaptacja skills exclude each other
        static readonly (string nazwa, string efekt, int[] wymagania)[] las =
        {
            ("Leśna ekspansja I", "Leśna Ekspansja", new int[0]), ("Leśna ekspansja II", "Leśna Ekspansja", new[] { 0 }),
            ("Leśna ekspansja III", "Leśna Ekspansja", new[] { 1 }), ("Adaptacja I", "AdaptacjaJeden", new int[0]),
            ("Adaptacja II", "AdaptacjaDwa", new int[0]), ("Łańcuch pokarmowy I", "Łańcuch Pokarmowy", new int[0]),
            ("Łańcuch pokarmowy II", "Łańcuch Pokarmowy", new[] { 5 }), ("Łańcuch pokarmowy III", "Łańcuch Pokarmowy", new[] { 6 }),
            ("Bioróżnorodność I", "Bioróżnorodność", new int[0]), ("Bioróżnorodność II", "Bioróżnorodność", new[] { 8 }),
            ("Bioróżnorodność III", "Bioróżnorodność", new[] { 9 }), ("Ekologia I", "Ekologia", new int[0]),
            ("Ekologia II", "Ekologia", new[] { 11 }), ("Ekologia III", "Ekologia", new[] { 12 }),
            ("Selekcja naturalna I", "Selekcja Naturalna", new int[0]), ("Selekcja naturalna II", "Selekcja Naturalna", new[] { 14 }),
            ("Selekcja naturalna III", "Selekcja Naturalna", new[] { 15 }), ("Asymilacja I", "Asymilacja", new int[0]),
            ("Asymilacja II", "Asymilacja", new[] { 17 }), ("Bioinżynieria", "Bioinżynieria", new[] { 8 }),
            ("Nowe pokolenia I", "Nowe Pokolenia", new int[0]), ("Nowe pokolenia II", "Nowe Pokolenia", new[] { 20 }),
            ("Ekologia głęboka", "Ekologia", new[] { 13 }), ("Selekcja pełna", "Selekcja Naturalna", new[] { 16 }),
        };

        /// <summary>
        /// Needs ScenaMenu.panelArmii and ScenaMenu.hud already built, and gracze of at least 1,
        /// because the last step reads the trees at index 0.
        /// </summary>
        public static void Buduj(Drzewka d, TurnAndGame tag, int gracze)
        {
            // The panels are assigned before Wypelnij, which leaves assigned UI fields alone, so
            // it does not make a second set of panels.
            d.PanelLudzie = Obiekt("Drzewka.PanelLudzie", d);
            d.PanelMroczni = Obiekt("Drzewka.PanelMroczni", d);
            d.PanelLas = Obiekt("Drzewka.PanelLas", d);
            Wypelnij(d);
            // what the royal order "reveal the land" leaves behind: a vision circle and a puff of smoke (assets)
            var odsloniecie = new GameObject("Odsloniecie") { prefab = true, tag = "Wizja", layer = 2 };
            odsloniecie.AddComponent<Wizja>();
            odsloniecie.AddComponent<CircleCollider2D>().radius = 3;
            var puff = new GameObject("Puff") { prefab = true };
            puff.AddComponent<SpriteRenderer>();
            puff.AddComponent<DestroyOverTime>().czasZycia = 1;
            d.ludzieDrzewo = new DrzewkoLudzi[gracze];
            d.mroczniDrzewo = new DrzewkoMroczni[gracze];
            d.lasDrzewo = new DrzewkoLas[gracze];
            // Order matters: in iteration 0 the first tree of each faction is still null, so it is
            // built with its own interface; from g = 1 on it is copied.
            for (int g = 0; g < gracze; g++)
            {
                // Both the 23 here and the 24 for Las must cover their table's length, or
                // Umiejetnosci runs past the end of the skill array.
                var l = d.ludzieDrzewo[g] = Drzewo("DrzewkoLudzi" + g, d, d.PanelLudzie, 23, d.ludzieDrzewo[0]);
                l.manadzerTury = tag;
                l.numerGracza = g;
                // These arrays are made anew for each player, unlike the copied skills and
                // widgets, so their values stay separate.
                l.szanseCywilne = new float[4];
                l.szanseWojskowe = new float[4];
                l.wolnyRynek = new int[2];
                l.trudnosc = new[] { 100, 200, 300, 400, 500 };
                l.podatkowanie = Nowy<OnePerTurn>("Podatkowanie", l);
                l.callToArms = Nowy<OnePerTurn>("PospoliteRuszenie", l);
                l.donation = Nowy<OnePerTurn>("Darowizna", l);
                l.odsłonięcie = odsloniecie;
                l.puff = puff;
                l.punkty = 1;
                // Only player 0 builds widgets; later players reach the same ones through the
                // references Drzewo copied.
                if (g == 0)
                {
                    Umiejetnosci(l.umiejetnosci, ludzie);
                    Pole<Slider>(l, "moraleWartosc", d.PanelLudzie).maxValue = 10;
                    Pole<Slider>(l, "srodki", d.PanelLudzie).maxValue = 500;
                    // shown by the code: the orders once Służby królewskie is learnt, the one-per-turn buttons once their skills are
                    foreach (var p in new[] { "rozkazy", "vat", "mandat", "zus" }) Pole<Button>(l, p, d.PanelLudzie, aktywny: false);
                    var wybor = Pole<GameObject>(l, "wyborRozkazow", d.PanelLudzie, aktywny: false);
                    // The array has to exist before Pole is called with an index, because Pole
                    // writes into the array it reads from the field.
                    l.mozliwosci = new Button[5];
                    for (int i = 0; i < 5; i++) Pole<Button>(l, "mozliwosci", wybor, i);
                    Opis(l, d.PanelLudzie);
                }
                // Runs for every player; for g > 0 every UI field already holds player 0's widget,
                // so only empty strings, arrays and serialisable classes are filled.
                WypelnijPod(l, d.PanelLudzie);
                var m = d.mroczniDrzewo[g] = Drzewo("DrzewkoMroczni" + g, d, d.PanelMroczni, 23, d.mroczniDrzewo[0]);
                m.manadzerTury = tag;
                m.numerGracza = g;
                // This player's Mroczni tree and, below, the Las tree use the same army panel.
                m.panel = ScenaMenu.panelArmii;
                m.punkty = 1;
                if (g == 0)
                {
                    Umiejetnosci(m.umiejetnosci, mroczni);
                    // the sacrifice acts on the slot chosen in the army panel; the village event and raising the dead come up on the map
                    var hud = ScenaMenu.hud;
                    // The sacrifice button and the bonus text go into the army panel's interface,
                    // not the faction panel.
                    Pole<Button>(m, "poswiecenie", m.panel.Interfays);
                    Pole<Text>(m, "bonusArmii", m.panel.Interfays);
                    Pole<Button>(m, "przymusowo", hud, aktywny: false);
                    var los = Pole<GameObject>(m, "losWioski", hud, aktywny: false);
                    // T is Component only to discard the result: the field's own type decides what
                    // UI creates, and a GameObject field just returns default.
                    foreach (var p in new[] { "tak", "nie", "xpGain", "alternatywa" }) Pole<Component>(m, p, los);
                    Pole<GameObject>(m, "wskrzeszanie", hud, aktywny: false);
                    // The wskrzeszanie window was assigned by the call above, so its parts can be
                    // placed under it.
                    foreach (var p in new[] { "zamknijWskrzeszanie", "plusPrzebici", "minusPrzebici", "liczbaPrzebici", "cenaPrzebici", "ZaplacPrzebici",
                                              "plusDusze", "minusDusze", "liczbaDusze", "cenaDusze", "ZaplacDusze" })
                        Pole<Component>(m, p, m.wskrzeszanie);
                    Opis(m, d.PanelMroczni);
                }
                WypelnijPod(m, d.PanelMroczni);
                var s = d.lasDrzewo[g] = Drzewo("DrzewkoLas" + g, d, d.PanelLas, 24, d.lasDrzewo[0]);
                s.manadzerTury = tag;
                s.numerGracza = g;
                s.panel = m.panel;
                s.odjeteKoszty = new int[4];
                s.bonusAdaptacyjny = new int[3];
                s.punkty = 1;
                if (g == 0)
                {
                    Umiejetnosci(s.umiejetnosci, las);
                    s.umiejetnosci[3].wykluczaSie = new[] { 4 };
                    s.umiejetnosci[4].wykluczaSie = new[] { 3 };
                    // The engineer window lives on the HUD, hidden, with its stat texts, use
                    // counters and portrait under it.
                    var inzynier = Pole<GameObject>(s, "inżyniera", ScenaMenu.hud, aktywny: false);
                    foreach (var p in new[] { "atakInż", "obronaInż", "obrażeniaInż", "kosztInż", "predkoscInż", "inicjatywaInż", "uzyciaK", "uzyciaP", "uzyciaI", "portretInż" })
                        Pole<Component>(s, p, inzynier);
                    Opis(s, d.PanelLas);
                }
                WypelnijPod(s, d.PanelLas);
            }
            // the map is locked while a tree or a map window is open
            tag.movMan.interfejs = tag.movMan.interfejs.Concat(new[] { d.PanelLudzie, d.PanelMroczni, d.PanelLas,
                d.mroczniDrzewo[0].losWioski, d.mroczniDrzewo[0].wskrzeszanie, d.lasDrzewo[0].inżyniera }).ToArray();
        }

        /// <summary>A tree's skill description window (info), hidden until a skill is clicked, with its parts.</summary>
        static void Opis(Component drzewo, GameObject panel)
        {
            // The info window is built once on the first tree; later trees get the same GameObject
            // because GameObject is among the copied UI types.
            var info = Pole<GameObject>(drzewo, "info", panel, aktywny: false);
            foreach (var p in new[] { "nazwa", "opis", "obrazek", "wyjscieZOpisu", "potwierdzenie" }) Pole<Component>(drzewo, p, info);
        }

        /// <summary>
        /// Writes the table into the existing skill components in order; a skill past the table's
        /// end keeps the empty name and text from Umiejetnosc.
        /// </summary>
        static void Umiejetnosci(Umiejetnosc[] u, (string nazwa, string efekt, int[] wymagania)[] dane)
        {
            for (int i = 0; i < dane.Length; i++)
            {
                (u[i].nazwa, u[i].efekt, u[i].wymagania) = dane[i];
                // For example, entry 1 of the Ludzie table gives the text "Podatki II: Podatki.".
                u[i].text = dane[i].nazwa + ": " + dane[i].efekt + ".";
            }
        }

        /// <summary>A player's tree. The faction's first tree gets the interface; the others share it: its skills
        /// (which keep each player's state), its windows, buttons, sliders and texts.</summary>
        static T Drzewo<T>(string nazwa, Drzewka d, GameObject panel, int umiejetnosci, T pierwsze) where T : MonoBehaviour
        {
            var t = Nowy<T>(nazwa, d); // on an active object: the tree works while its panel is closed
            // Unity's object test: a null or destroyed first tree means this is the first, so
            // fresh skills are made below.
            if (pierwsze)
            {
                // Only public fields are looked at; skill arrays, the bazowo skill and every UI
                // field or array are copied by reference, while numbers and other references stay
                // for Buduj to set per player.
                foreach (var p in typeof(T).GetFields())
                {
                    var typ = p.FieldType.IsArray ? p.FieldType.GetElementType() : p.FieldType;
                    if (typ == typeof(Umiejetnosc) || typyUI.Contains(typ)) p.SetValue(t, p.GetValue(pierwsze));
                }
                return t;
            }
            // The tree type must have public fields named umiejetnosci and bazowo, or GetField
            // returns null and the SetValue calls throw.
            var f = typeof(T).GetField("umiejetnosci");
            var u = new Umiejetnosc[umiejetnosci];
            for (int i = 0; i < umiejetnosci; i++) u[i] = Umiejetnosc(nazwa + ".umiejetnosci[" + i + "]", panel, d);
            f.SetValue(t, u);
            // bazowo is one more skill component beyond the counted ones, made the same way.
            typeof(T).GetField("bazowo").SetValue(t, Umiejetnosc(nazwa + ".bazowo", panel, d));
            return t;
        }

        static Umiejetnosc Umiejetnosc(string nazwa, GameObject panel, Drzewka d)
        {
            // Each skill sits in its faction's panel, and all players' trees share it.
            var u = Nowy<Umiejetnosc>(nazwa, panel);
            u.gameObject.AddComponent<Image>();
            u.ja = u.gameObject.AddComponent<Button>();
            u.drzewka = d;
            // Every array and string starts non-null and empty, so a skill reads safely before
            // Umiejetnosci fills it or when no table entry reaches it.
            u.ukonczone = new bool[2];
            u.wymagania = new int[0];
            u.wykluczaSie = new int[0];
            u.nazwa = u.text = u.efekt = "";
            return u;
        }
    }
}
