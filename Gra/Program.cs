// The game's start: a console host that plays the Unity player's part. It builds scene 0 (the menu),
// then takes one command a line, typed or piped in, and runs one frame after each.
using System;
using UnityEngine;

namespace Gra
{
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Host.Start();
            Console.WriteLine("Conflict for Glory 2. Polecenia: klik, mysz, nad, klawisz, wpisz, suwak, wybierz, przelacz, klatki, ekran, koniec.");
            string linia;
            while (!Silnik.zakonczono && (linia = Console.ReadLine()) != null)
            {
                var wynik = Host.Wykonaj(linia);
                if (wynik.Length > 0) Console.Write(wynik);
            }
        }
    }
}
