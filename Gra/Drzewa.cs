// The skill trees (Drzewka): one tree of each faction for every player, each with its interface, in its
// faction's panel under the Drzewka object; the tree buttons open the panels.
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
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
            ("Służby królewskie", "SluzbyKrolewskie", new[] { 0 }),
        };

        public static void Buduj(Drzewka d, TurnAndGame tag, int gracze)
        {
            d.PanelLudzie = Obiekt("Drzewka.PanelLudzie", d);
            d.PanelMroczni = Obiekt("Drzewka.PanelMroczni", d);
            d.PanelLas = Obiekt("Drzewka.PanelLas", d);
            Wypelnij(d);
            d.ludzieDrzewo = new DrzewkoLudzi[gracze];
            d.mroczniDrzewo = new DrzewkoMroczni[gracze];
            d.lasDrzewo = new DrzewkoLas[gracze];
            for (int g = 0; g < gracze; g++)
            {
                var l = d.ludzieDrzewo[g] = Drzewo<DrzewkoLudzi>("DrzewkoLudzi" + g, d, d.PanelLudzie, 23, g);
                l.manadzerTury = tag;
                l.numerGracza = g;
                l.szanseCywilne = new float[4];
                l.szanseWojskowe = new float[4];
                l.wolnyRynek = new int[2];
                l.trudnosc = new[] { 100, 200, 300, 400, 500 };
                l.podatkowanie = Nowy<OnePerTurn>("Podatkowanie", l);
                l.callToArms = Nowy<OnePerTurn>("PospoliteRuszenie", l);
                l.donation = Nowy<OnePerTurn>("Darowizna", l);
                Umiejetnosci(l.umiejetnosci, ludzie);
                l.punkty = 1;
                WypelnijPod(l, d.PanelLudzie, ("mozliwosci", 5));
                var m = d.mroczniDrzewo[g] = Drzewo<DrzewkoMroczni>("DrzewkoMroczni" + g, d, d.PanelMroczni, 23, g);
                m.manadzerTury = tag;
                m.numerGracza = g;
                m.panel = ScenaMenu.panelArmii;
                WypelnijPod(m, d.PanelMroczni);
                var s = d.lasDrzewo[g] = Drzewo<DrzewkoLas>("DrzewkoLas" + g, d, d.PanelLas, 24, g);
                s.manadzerTury = tag;
                s.numerGracza = g;
                s.panel = m.panel;
                s.odjeteKoszty = new int[4];
                s.bonusAdaptacyjny = new int[3];
                WypelnijPod(s, d.PanelLas);
            }
        }

        static void Umiejetnosci(Umiejetnosc[] u, (string nazwa, string efekt, int[] wymagania)[] dane)
        {
            for (int i = 0; i < dane.Length; i++)
            {
                (u[i].nazwa, u[i].efekt, u[i].wymagania) = dane[i];
                u[i].text = dane[i].nazwa + ": " + dane[i].efekt + ".";
            }
        }

        static T Drzewo<T>(string nazwa, Drzewka d, GameObject panel, int umiejetnosci, int g) where T : MonoBehaviour
        {
            var t = Nowy<T>(nazwa, d); // on an active object: the tree works while its panel is closed
            var f = typeof(T).GetField("umiejetnosci");
            var u = new Umiejetnosc[umiejetnosci];
            for (int i = 0; i < umiejetnosci; i++) u[i] = Umiejetnosc(nazwa + ".umiejetnosci[" + i + "]", panel, d);
            f.SetValue(t, u);
            typeof(T).GetField("bazowo").SetValue(t, Umiejetnosc(nazwa + ".bazowo", panel, d));
            return t;
        }

        static Umiejetnosc Umiejetnosc(string nazwa, GameObject panel, Drzewka d)
        {
            var u = Nowy<Umiejetnosc>(nazwa, panel);
            u.gameObject.AddComponent<Image>();
            u.ja = u.gameObject.AddComponent<Button>();
            u.drzewka = d;
            u.ukonczone = new bool[2];
            u.wymagania = new int[0];
            u.wykluczaSie = new int[0];
            u.nazwa = u.text = u.efekt = "";
            return u;
        }
    }
}
