// The unit types (Typy of Jednostka): three tiers, a level-4 leader and the hero, each with its stats per
// faction (columns 0 Ludzie, 1 Mroczni, 2 Las), for the players and, a little weaker, for the neutral armies.
using UnityEngine;
using static Gra.Budowa;

namespace Gra
{
    public static class Jednostki
    {
        static readonly string[][] nazwy =
        {
            new[] { "Piechur", "Goblin", "Driada" },
            new[] { "Adept", "Ogar", "Entlet" },
            new[] { "Kusznik", "Szkielet", "Ent" },
            new[] { "Dowódca", "Nekromanta", "Strażnik Gaju" },
        };
        // which tiers shoot, per faction: the Ludzie crossbowmen are tier 3, their tier 2 is the healing Adept
        static readonly bool[][] strzelcy = { new[] { false, false, false }, new[] { false, true, true }, new[] { true, false, false }, new[] { false, false, false } };
        // atak, obrona, predkosc, inicjatywa, obrazeniaMin, obrazeniaMaks, kryt, zycie, koszt, zaopatrzenie (the range is 3 for those who shoot, else 1)
        static readonly int[][] staty =
        {
            new[] { 2, 2, 3, 4, 1, 3, 5, 10, 100, 1 },
            new[] { 4, 3, 3, 5, 2, 5, 8, 18, 250, 2 },
            new[] { 7, 6, 4, 6, 5, 9, 10, 35, 600, 4 },
            new[] { 9, 9, 4, 7, 7, 12, 12, 60, 1200, 6 },
        };

        public static Typy Typy(string nazwa, Object rodzic, bool neutralne)
        {
            var t = Nowy<Typy>(nazwa, rodzic);
            t.gracza = !neutralne;
            t.typyJednostek = new Jednostka[4];
            for (int p = 0; p < 4; p++) t.typyJednostek[p] = Typ(nazwa + ".poziom" + (p + 1), t, nazwy[p], staty[p], neutralne ? -1 : 0, strzelcy[p]);
            t.bohater = Typ(nazwa + ".bohater", t, new[] { "Bohater", "Bohater", "Bohater" }, new[] { 5, 5, 4, 8, 4, 8, 10, 50, 0, 0 }, 0, strzelcy[0]);
            t.typZero = Typ(nazwa + ".zero", t, new[] { "", "", "" }, new int[10], 0, strzelcy[0]);
            t.jednostkaZero = Nowy<OddziałJednostek>(nazwa + ".oddzialZero", t);
            t.jednostkaZero.typ = t.jednostkaZero.typZero = t.typZero;
            t.jednostkaZero.typy = t;
            Wypelnij(t.jednostkaZero);
            return t;
        }

        static Jednostka Typ(string nazwa, Typy t, string[] imiona, int[] s, int zmiana, bool[] strzelec)
        {
            var j = Nowy<Jednostka>(nazwa, t);
            int[] Kolumny(int v) => new[] { v, v, v };
            j.nazwa = (string[])imiona.Clone(); // a map renames its unique unit in the players' types only
            j.atak = Kolumny(System.Math.Max(0, s[0] + zmiana));
            j.obrona = Kolumny(System.Math.Max(0, s[1] + zmiana));
            j.predkosc = Kolumny(s[2]);
            j.inicjatywa = Kolumny(s[3]);
            j.obrazeniaMin = Kolumny(s[4]);
            j.obrazeniaMaks = Kolumny(s[5]);
            j.kryt = Kolumny(s[6]);
            j.zycie = Kolumny(s[7]);
            j.koszt = Kolumny(s[8]);
            j.zaopatrzenie = Kolumny(s[9]);
            j.zasieg = new[] { strzelec[0] ? 3 : 1, strzelec[1] ? 3 : 1, strzelec[2] ? 3 : 1 };
            j.opis = new[] { imiona[0] + " ludzi.", imiona[1] + " mrocznych.", imiona[2] + " lasu." };
            j.lekka = new[] { !strzelec[0] && s[7] < 20, !strzelec[1] && s[7] < 20, !strzelec[2] && s[7] < 20 };
            j.ciezka = new[] { s[7] >= 20, s[7] >= 20, s[7] >= 20 };
            j.strzelec = strzelec;
            j.bonusPrzeciwkoLekkim = new[] { strzelec[0] ? 2 : 0, strzelec[1] ? 2 : 0, strzelec[2] ? 2 : 0 };
            j.bonusPrzeciwkoCiezkim = Kolumny(s[7] < 20 ? 0 : 2);
            j.bonusPrzeciwkoStrzelcom = Kolumny(s[7] < 20 ? 2 : 0);
            j.portret = new Sprite[3] { new Sprite(), new Sprite(), new Sprite() };
            j.custom = new bool[3];
            j.customN = new int[3];
            j.tarczaNaStart = new bool[3];
            return j;
        }
    }
}
