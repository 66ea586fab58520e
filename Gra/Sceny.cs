// The scene builders: the host builds in code what the editor's scenes held (shared/DESIGN.md, "The host").
using System.Collections.Generic;
using UnityEngine;

namespace Gra
{
    public static partial class Sceny
    {
        /// <summary>Registers every scene's builder and name with the engine stand-in.</summary>
        public static void Zarejestruj()
        {
            Silnik.Wyczysc();
            Silnik.budowniczowie[0] = ScenaMenu.Buduj;
        }

        /// <summary>The named map objects that the screen shows with their positions.</summary>
        public static IEnumerable<GameObject> ObiektyMapy()
        {
            yield break;
        }
    }
}
