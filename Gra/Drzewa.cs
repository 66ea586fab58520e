// The skill trees (Drzewka): one tree of each faction for every player, each with its interface, in its
// faction's panel under the Drzewka object; the tree buttons open the panels.
using UnityEngine;
using UnityEngine.UI;
using static Gra.Budowa;

namespace Gra
{
    public static class Drzewa
    {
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
                Wypelnij(l, ("mozliwosci", 5));
                var m = d.mroczniDrzewo[g] = Drzewo<DrzewkoMroczni>("DrzewkoMroczni" + g, d, d.PanelMroczni, 23, g);
                m.manadzerTury = tag;
                m.numerGracza = g;
                m.panel = ScenaMenu.panelArmii;
                Wypelnij(m);
                var s = d.lasDrzewo[g] = Drzewo<DrzewkoLas>("DrzewkoLas" + g, d, d.PanelLas, 24, g);
                s.manadzerTury = tag;
                s.numerGracza = g;
                s.panel = m.panel;
                s.odjeteKoszty = new int[4];
                s.bonusAdaptacyjny = new int[3];
                Wypelnij(s);
            }
        }

        static T Drzewo<T>(string nazwa, Drzewka d, GameObject panel, int umiejetnosci, int g) where T : MonoBehaviour
        {
            var t = Nowy<T>(nazwa, panel);
            var f = typeof(T).GetField("umiejetnosci");
            var u = new Umiejetnosc[umiejetnosci];
            for (int i = 0; i < umiejetnosci; i++) u[i] = Umiejetnosc(nazwa + ".umiejetnosci[" + i + "]", t.gameObject, d);
            f.SetValue(t, u);
            typeof(T).GetField("bazowo").SetValue(t, Umiejetnosc(nazwa + ".bazowo", t.gameObject, d));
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
