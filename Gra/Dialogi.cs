// The dialogues (Dialog): their lines, each with its speaker and its bubble (left or right, big or small);
// DialogManadz, in scene 0, types them out.
using UnityEngine;
using static Gra.Budowa;

namespace Gra
{
    public static class Dialogi
    {
        public static Dialog Dialog(string nazwa, params (string imie, string tekst, bool lewy, bool duzy)[] linie)
        {
            var d = Nowy<Dialog>(nazwa);
            d.imie = System.Array.ConvertAll(linie, l => l.imie);
            d.calyDialog = System.Array.ConvertAll(linie, l => l.tekst);
            d.lewy = System.Array.ConvertAll(linie, l => l.lewy);
            d.duzy = System.Array.ConvertAll(linie, l => l.duzy);
            return d;
        }

        /// <summary>A zone (DialogBox) on a cell, under its dialogue, whose end (DialogManadz.wysadz) removes both:
        /// an army that enters starts the dialogue, the camera goes to the zone.</summary>
        public static DialogBox Strefa(string nazwa, Dialog dialog, Vector3 miejsce)
        {
            var b = StrefaNa<DialogBox>(nazwa, miejsce);
            b.transform.SetParent(dialog.transform);
            b.dialog = dialog;
            b.movMan = Object.FindObjectOfType<MovementManager>(); // triggers come before its first Update
            b.punktNaKamere = b.gameObject;
            return b;
        }
    }
}
