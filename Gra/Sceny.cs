// The scene builders: the host builds in code what the editor's scenes held (shared/DESIGN.md, "The host").
using System.Collections.Generic;
using UnityEngine;

namespace Gra
{
    /// <summary>
    /// Fills Silnik's tables of scene builders and scene names, and lists the map objects that the
    /// screen shows.
    /// </summary>
    public static class Sceny
    {
        /// <summary>Registers every scene's builder and name with the engine stand-in.</summary>
        public static void Zarejestruj()
        {
            Silnik.Wyczysc();
            // Scene 0 is the menu; the three training maps take scenes 1 to 3 in the loop below.
            Silnik.budowniczowie[0] = ScenaMenu.Buduj;
            for (int i = 0; i < 3; i++)
            {
                // Declared inside the loop, so each builder lambda captures its own map; one
                // variable outside the loop would leave all three builders building the last map.
                // strefaZwyciestwa is set only for the first training, najezdzca, wioski and
                // zwiadowca only for the third, and the rest get null or an empty array.
                var mapa = new Mapa { nazwa = ScenaMenu.Treningi[i].nazwa, strefaZwyciestwa = i == 0 ? new Vector3(10.5f, 3.5f, 0) : (Vector3?)null,
                                      najezdzca = i == 2 ? new Vector3(5.5f, 3.5f, 0) : (Vector3?)null,
                                      wioski = i == 2 ? new[] { new Vector3(7.5f, 7.5f, 0), new Vector3(11.5f, 4.5f, 0) } : new Vector3[0],
                                      zwiadowca = i == 2 ? new Vector3(2.5f, 2.5f, 0) : (Vector3?)null };
                if (i == 0)
                    mapa.stosy = new[] { ("Zloto", 500, new Vector3(4.5f, 5.5f, 0)), ("Drewno", 5, new Vector3(5.5f, 5.5f, 0)), ("Zelazo", 5, new Vector3(6.5f, 5.5f, 0)),
                                         ("Krysztaly", 2, new Vector3(7.5f, 5.5f, 0)), ("Jasnostal", 2, new Vector3(8.5f, 5.5f, 0)), ("But", 3, new Vector3(4.5f, 1.5f, 0)),
                                         ("Ksiazka", 100, new Vector3(5.5f, 1.5f, 0)), ("Zaopatrzenie", 5, new Vector3(6.5f, 1.5f, 0)) };
                    // This line is not under the if above, so it runs for every training; the
                    // second and third replace neutralne further down, so only the first keeps
                    // this entry.
                    mapa.neutralne = new[] { (new Vector3(9.5f, 5.5f, 0), 4) };
                if (i == 1)
                {
                    mapa.kopalnie = new[] { ("Drewno", 2, new Vector3(5.5f, 5.5f, 0)), ("Krysztaly", 1, new Vector3(6.5f, 1.5f, 0)),
                                            ("ZbrojowniaAtak", 0, new Vector3(1.5f, 5.5f, 0)), ("ZbrojowniaObrona", 0, new Vector3(1.5f, 1.5f, 0)) };
                    mapa.zbrojownie = new[] { new Vector3(7.5f, 3.5f, 0) };
                    mapa.neutralne = new[] { (new Vector3(2.5f, 0.5f, 0), 3), (new Vector3(11.5f, 8.5f, 0), 30) };
                }
                if (i == 2) { mapa.kapliczki = new[] { new Vector3(2.5f, 6.5f, 0) }; mapa.przygody = new[] { new Vector3(4.5f, 1.5f, 0) };
                              mapa.neutralne = new[] { (new Vector3(11.5f, 5.5f, 0), 10) };
                              mapa.budowaniePrzygody = new Vector3(1.5f, 4.5f, 0); }
                // Only the second training sets budynkiStartowe and unikalnaJednostka and gets
                // five zasobyStartowe values.
                if (i == 1) { mapa.budynkiStartowe = mapa.unikalnaJednostka = true; mapa.zasobyStartowe = new[] { 10000, 50, 50, 10, 10 }; }
                // Maps each training's name to its scene number i + 1, so the first training's
                // name maps to 1. i is read now, not later when the builder runs.
                Silnik.nazwyScen[mapa.nazwa] = i + 1;
                // The lambda reads mapa and not the loop variable i, which would be 3 by the time
                // any builder runs. Each call hands ScenaMapy.Buduj the same Mapa object.
                Silnik.budowniczowie[i + 1] = () => ScenaMapy.Buduj(mapa);
            }
            // nothing moves here: the army stands next to the neutral army
            var bitwa = new Mapa { nazwa = "Pole bitwy", testBitwy = true, pierwszaArmia = new Vector3(5.5f, 4.5f, 0), neutralne = new[] { (new Vector3(6.5f, 4.5f, 0), 6) } };
            // Scene 6 gets a builder but no nazwyScen entry, so this table cannot find it by name.
            Silnik.budowniczowie[6] = () => ScenaMapy.Buduj(bitwa);
            // Rozdzialy.Mapa runs once per chapter, here at registration. Each builder goes to the
            // scene number held in the menu's chapter entry, and rozdzial is declared in the loop
            // so each builder keeps its own map.
            for (int n = 0; n < ScenaMenu.Rozdzialy.Length; n++)
            {
                var rozdzial = Rozdzialy.Mapa(n);
                Silnik.budowniczowie[ScenaMenu.Rozdzialy[n].scena] = () => ScenaMapy.Buduj(rozdzial);
            }
            var samouczek = new Mapa { nazwa = "Samouczek", samouczek = true, wioski = new[] { new Vector3(8.5f, 5.5f, 0) },
                                       stosy = new[] { ("Zloto", 300, new Vector3(5.5f, 5.5f, 0)) }, kopalnie = new[] { ("Zelazo", 2, new Vector3(6.5f, 1.5f, 0)) },
                                       neutralne = new[] { (new Vector3(9.5f, 2.5f, 0), 4) } };
            Silnik.budowniczowie[8] = () => ScenaMapy.Buduj(samouczek);
            // Unlike the trainings, this map sets gracze to 2, sets pvp and bot, bounds the map
            // with maks at 14 by 10, and has two stolice. Its name and its scene number both come
            // from ScenaMenu.Pojedynek.
            var pojedynek = new Mapa { nazwa = ScenaMenu.Pojedynek.nazwa, gracze = 2, pvp = true, maks = new Vector2(14, 10),
                                       stolice = new[] { new Vector3(3.5f, 3.5f, 0), new Vector3(10.5f, 6.5f, 0) },
                                       neutralne = new[] { (new Vector3(7.5f, 2.5f, 0), 10), (new Vector3(12.5f, 4.5f, 0), 3), (new Vector3(8.5f, 7.5f, 0), 3) },
                                       stosy = new[] { ("Zloto", 500, new Vector3(12.5f, 3.5f, 0)), ("Drewno", 5, new Vector3(9.5f, 8.5f, 0)) }, kopalnie = new[] { ("Drewno", 2, new Vector3(8.5f, 8.5f, 0)) }, bot = true };
            Silnik.nazwyScen[pojedynek.nazwa] = ScenaMenu.Pojedynek.scena;
            Silnik.budowniczowie[ScenaMenu.Pojedynek.scena] = () => ScenaMapy.Buduj(pojedynek);
        }

        /// <summary>The named map objects that the screen shows with their positions.</summary>
        public static IEnumerable<GameObject> ObiektyMapy()
        {
            // Read when enumeration first starts. With no main camera, the depth test is skipped
            // and every matching object passes.
            var kamera = Camera.main;
            // Only active objects come back, and an Armia counts only when neutral is false. An
            // object is kept if its z is greater than the camera's: with the camera at z -10, an
            // object at z 0 passes. An object with several components of the listed types is
            // yielded once for each of them.
            foreach (var m in Object.FindObjectsOfType<MonoBehaviour>())
                if ((m is Armia a && !a.neutral || m is Stolica || m is NeutralArmii || m is BudynkiNaMapie || m is Ratusz || m is Zasoby || m is Kapliczka || m is Zbrojownie || m is BudynkiPrzygody || m is Duszek || m is PodarzajZa || m is CelZnajdzka || m is OnClick || m is PoruszająceAI || m is PlayerControll)
                    && (kamera == null || m.transform.position.z > kamera.transform.position.z))
                    yield return m.gameObject;
        }
    }
}
