// Scene 0: the main menu and every object that the scripts reach before a map is loaded.
using UnityEngine;

namespace Gra
{
    public static class ScenaMenu
    {
        public static void Buduj() { }
    }
}
