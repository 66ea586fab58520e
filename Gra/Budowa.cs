// The scene builders' tools: objects, components, and the editor's serialisation defaults for the fields
// that a scene leaves unassigned (shared/DESIGN.md, "The host").
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Gra
{
    public static class Budowa
    {
        internal static readonly Type[] typyUI = { typeof(Button), typeof(Text), typeof(Image), typeof(Slider), typeof(Toggle),
                                          typeof(Dropdown), typeof(InputField), typeof(TextMeshProUGUI), typeof(GameObject) };

        /// <summary>A new object, under a parent if one is given, active or not.</summary>
        public static GameObject Obiekt(string nazwa, UnityEngine.Object rodzic = null, bool aktywny = true)
        {
            var go = new GameObject(nazwa);
            if (rodzic != null) go.transform.SetParent(rodzic is GameObject g ? g.transform : ((Component)rodzic).transform, false);
            go.SetActive(aktywny);
            return go;
        }

        /// <summary>A vision circle (Wizja) under RODZIC: a trigger tagged "Wizja", on the layer that the mouse passes through.</summary>
        public static Wizja Widzenie(UnityEngine.Object rodzic, float promien, int gracz, bool aktywny = true)
        {
            var w = Nowy<Wizja>("Wizja", rodzic, aktywny);
            w.tag = "Wizja";
            w.gameObject.layer = 2;
            w.gameObject.AddComponent<CircleCollider2D>().radius = promien;
            w.numerGracza = gracz;
            return w;
        }

        /// <summary>A map building or object on its own cell: the tiles under it are removed ("Teren"), an army next to it reaches it.</summary>
        public static T Budynek<T>(string nazwa, Vector3 miejsce) where T : Component
        {
            var b = Nowy<T>(nazwa);
            b.transform.position = miejsce;
            b.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 3;
            b.gameObject.AddComponent<BoxCollider2D>();
            return b;
        }

        /// <summary>A new object holding one component, standing on a cell with a half-cell trigger that the mouse passes through.</summary>
        public static T StrefaNa<T>(string nazwa, Vector3 miejsce) where T : Component
        {
            var t = Nowy<T>(nazwa);
            t.transform.position = miejsce;
            t.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            t.gameObject.layer = 2;
            return t;
        }

        /// <summary>A new object holding one component.</summary>
        public static T Nowy<T>(string nazwa, UnityEngine.Object rodzic = null, bool aktywny = true) where T : Component
            => Obiekt(nazwa, rodzic, aktywny).AddComponent<T>();

        /// <summary>A fresh UI object of the given type, named NAZWA, as the editor's scene would hold it.</summary>
        public static object UI(Type typ, string nazwa, UnityEngine.Object rodzic)
        {
            var go = Obiekt(nazwa, rodzic);
            if (typ == typeof(GameObject)) return go;
            if (typ == typeof(Button)) { go.AddComponent<Image>(); Obiekt(nazwa + ".napis", go).AddComponent<Text>(); }
            if (typ == typeof(Slider)) { var s = go.AddComponent<Slider>(); s.maxValue = 1; return s; }
            return go.AddComponent(typ);
        }

        /// <summary>A UI field of OWNER filled by hand under another parent: named after the owner and the field.</summary>
        public static T Pole<T>(Component wlasciciel, string pole, UnityEngine.Object rodzic, int indeks = -1, bool aktywny = true)
        {
            var f = wlasciciel.GetType().GetField(pole);
            var nazwa = wlasciciel.name + "." + pole + (indeks >= 0 ? "[" + indeks + "]" : "");
            var typ = indeks >= 0 ? f.FieldType.GetElementType() : f.FieldType;
            var v = UI(typ, nazwa, rodzic ?? wlasciciel);
            if (indeks >= 0) ((Array)f.GetValue(wlasciciel)).SetValue(v, indeks); else f.SetValue(wlasciciel, v);
            var go = v as GameObject ?? ((Component)v).gameObject;
            go.SetActive(aktywny);
            return v is T t ? t : default;
        }

        /// <summary>Fills every unassigned serialised field as the editor leaves it: strings empty, arrays with the
        /// given lengths (else empty), serialisable classes new, UI fields with fresh children named OWNER.field.</summary>
        public static T Wypelnij<T>(T m, params (string pole, int dlugosc)[] dlugosci) where T : Component => WypelnijPod(m, m, dlugosci);

        /// <summary>Wypelnij, with the fresh UI children placed under another parent (a panel).</summary>
        public static T WypelnijPod<T>(T m, UnityEngine.Object rodzicUI, params (string pole, int dlugosc)[] dlugosci) where T : Component
        {
            foreach (var f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                if (f.DeclaringType.Assembly == typeof(GameObject).Assembly) continue;
                var typ = f.FieldType;
                var v = f.GetValue(m);
                if (typ == typeof(string)) { if (v == null) f.SetValue(m, ""); continue; }
                if (typ.IsArray)
                {
                    var el = typ.GetElementType();
                    int n = dlugosci.Where(d => d.pole == f.Name).Select(d => d.dlugosc).DefaultIfEmpty(-1).First();
                    var a = (Array)v;
                    if (a == null) { a = Array.CreateInstance(el, Math.Max(n, 0)); f.SetValue(m, a); }
                    if (typyUI.Contains(el))
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) == null || (a.GetValue(i) is UnityEngine.Object o && !o))
                                a.SetValue(UI(el, m.name + "." + f.Name + "[" + i + "]", rodzicUI), i);
                    if (el == typeof(string)) for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue("", i);
                    continue;
                }
                if (typyUI.Contains(typ)) { if (v == null || !(UnityEngine.Object)v) f.SetValue(m, UI(typ, m.name + "." + f.Name, rodzicUI)); continue; }
                if (v == null && !typeof(UnityEngine.Object).IsAssignableFrom(typ) && typ.IsClass && typ.IsDefined(typeof(SerializableAttribute), false))
                    f.SetValue(m, Activator.CreateInstance(typ));
            }
            return m;
        }
    }
}
