// A plain stand-in for Unity's engine: the player loop that the host (Gra) drives one frame at a time.
// Awake, Start before the first Update, Update, LateUpdate; 2D triggers; mouse events; deferred
// destruction and scene loads. An exception in a callback is printed and skips only that callback.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the player loop one frame per Klatka call with no fixed physics step: Klatka calls no
    /// FixedUpdate, and trigger overlaps are tested once per frame just before Update, whereas
    /// Unity tests them on its fixed physics steps.
    /// </summary>
    public static class Silnik
    {
        internal static readonly List<GameObject> obiekty = new List<GameObject>();
        internal static readonly List<MonoBehaviour> zachowania = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> zderzacze = new List<Collider2D>();
        static readonly List<(Object obiekt, float czas)> doZniszczenia = new List<(Object, float)>();
        static readonly HashSet<(Collider2D, Collider2D)> styki = new HashSet<(Collider2D, Collider2D)>();
        static readonly List<(Collider2D, Collider2D)> wyjsciaOdlozone = new List<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> metody = new Dictionary<(Type, string), MethodInfo>();
        internal static int biezacaScena;
        static object scenaDoZaladowania;
        static bool budowanie;
        static Vector3? klikniecie;
        static GameObject podMysza;

        /// <summary>The host's scene builders, by build index, and the scenes' names.</summary>
        public static readonly Dictionary<int, Action> budowniczowie = new Dictionary<int, Action>();
        public static readonly Dictionary<string, int> nazwyScen = new Dictionary<string, int>();
        /// <summary>What the host prints for a scene that has no builder yet.</summary>
        public static Action<string> brakSceny = n => Debug.Log("Scena " + n + " nie ma jeszcze budowniczego.");
        /// <summary>Every exception that a callback threw, in order.</summary>
        public static readonly List<Exception> wyjatki = new List<Exception>();
        static readonly HashSet<string> wypisane = new HashSet<string>();
        public static bool zakonczono;

        /// <summary>Runs one frame: Awake, Start, triggers, mouse, Update, LateUpdate, destruction, scene load.</summary>
        public static void Klatka()
        {
            Input.NowaKlatka();
            Obudz();
            Wystartuj();
            Fizyka();
            Mysz();
            // as in Unity's player, the newest behaviours get their Update first
            var kolejnosc = Enumerable.Reverse(zachowania).ToArray();
            foreach (var m in kolejnosc)
                if (m.wystartowany && m.isActiveAndEnabled && !m.zniszczony) Wywolaj(m, "Update");
            foreach (var m in kolejnosc)
                if (m.wystartowany && m.isActiveAndEnabled && !m.zniszczony) Wywolaj(m, "LateUpdate");
            Sprzataj(Time.deltaTime);
            if (scenaDoZaladowania != null) Zaladuj();
            Time.frameCount++;
        }

        /// <summary>Runs the builder of a scene at once (the host's start, before the first frame).</summary>
        public static void ZaladujTeraz(int indeks) { scenaDoZaladowania = indeks; Zaladuj(); }

        /// <summary>A fresh start of the player: every object, asset and pending event is gone.</summary>
        public static void Wyczysc()
        {
            foreach (var g in obiekty) { g.zniszczony = true; foreach (var k in g.komponenty) k.zniszczony = true; }
            obiekty.Clear(); zachowania.Clear(); zderzacze.Clear(); doZniszczenia.Clear(); styki.Clear(); wyjsciaOdlozone.Clear();
            budowniczowie.Clear(); nazwyScen.Clear(); wyjatki.Clear(); wypisane.Clear();
            scenaDoZaladowania = null; klikniecie = null; podMysza = null; biezacaScena = 0; zakonczono = false;
            Time.frameCount = 0; Input.Wyczysc();
        }

        internal static void Obudz()
        {
            foreach (var m in zachowania.ToArray())
                if (!m.obudzony && !m.zniszczony && m.gameObject.activeInHierarchy && !m.gameObject.JestZasobem)
                {
                    m.obudzony = true;
                    Wywolaj(m, "Awake");
                }
        }

        static void Wystartuj()
        {
            for (int runda = 0; runda < 10; runda++)
            {
                var nowe = zachowania.Where(m => m.obudzony && !m.wystartowany && !m.zniszczony && m.isActiveAndEnabled).ToArray();
                if (nowe.Length == 0) return;
                foreach (var m in nowe)
                    if (!m.wystartowany && !m.zniszczony && m.isActiveAndEnabled) { m.wystartowany = true; Wywolaj(m, "Start"); }
                Obudz();
            }
        }

        internal static void PoDodaniu(MonoBehaviour m)
        {
            if (!budowanie && m.gameObject.activeInHierarchy && !m.gameObject.JestZasobem) Obudz();
        }

        static MethodInfo Metoda(Type typ, string nazwa)
        {
            if (metody.TryGetValue((typ, nazwa), out var mi)) return mi;
            for (var t = typ; t != null && t != typeof(MonoBehaviour) && mi == null; t = t.BaseType)
                mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                      .FirstOrDefault(x => x.Name == nazwa && x.GetParameters().Length <= 1);
            return metody[(typ, nazwa)] = mi;
        }

        internal static void Wywolaj(MonoBehaviour m, string nazwa, object argument = null)
        {
            var mi = Metoda(m.GetType(), nazwa);
            if (mi == null) return;
            Bezpiecznie(() =>
            {
                try { mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { argument }); }
                catch (TargetInvocationException e) when (e.InnerException != null) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }, m.GetType().Name + "." + nazwa);
        }

        /// <summary>Runs a callback or a UI listener as the player does: an exception is printed and skips only it.</summary>
        public static void Bezpiecznie(Action praca, string opis)
        {
            try { praca(); }
            catch (Exception w)
            {
                wyjatki.Add(w);
                var slad = string.Join("\n", (w.StackTrace ?? "").Split('\n').Where(l => !l.Contains(" System.") && !l.Contains("UnityEngine.Silnik")));
                var naglowek = w.GetType().Name + ": " + w.Message + " (" + opis + ")";
                Console.WriteLine(wypisane.Add(naglowek + slad) ? naglowek + "\n" + slad : naglowek);
            }
        }

        static void DoWszystkich(GameObject g, string nazwa, object argument = null)
        {
            if (g.zniszczony || !g.activeInHierarchy) return;
            foreach (var m in g.komponenty.OfType<MonoBehaviour>().ToArray())
                if (m.enabled && !m.zniszczony) Wywolaj(m, nazwa, argument);
        }

        /// <summary>
        /// Activation changes send no OnEnable or OnDisable, which Unity sends. Going inactive only
        /// ends the object's trigger contacts, and going active only runs any pending Awake.
        /// </summary>
        internal static void ZmianaAktywnosci(GameObject g, bool aktywny)
        {
            if (!aktywny)
                foreach (var c in g.GetComponentsInChildren<Collider2D>(true)) Wylaczony(c);
            else if (!budowanie && !g.JestZasobem) Obudz();
        }

        internal static void Wylaczony(Collider2D c)
        {
            foreach (var s in styki.Where(s => s.Item1 == (object)c || s.Item2 == (object)c).ToArray())
            {
                styki.Remove(s);
                wyjsciaOdlozone.Add(s);
            }
        }

        internal static void Zniszcz(Object o, float czas)
        {
            if (o is null || o.zniszczony) return;
            doZniszczenia.Add((o, czas));
        }

        static void Sprzataj(float dt)
        {
            var teraz = new List<Object>();
            for (int i = 0; i < doZniszczenia.Count; i++)
            {
                var (o, czas) = doZniszczenia[i];
                if (czas <= 0f) teraz.Add(o); else doZniszczenia[i] = (o, czas - dt);
            }
            doZniszczenia.RemoveAll(p => p.czas <= 0f);
            foreach (var o in teraz) ZniszczTeraz(o);
        }

        /// <summary>
        /// Destroying an object or component here sends no OnDisable or OnDestroy, which Unity
        /// sends to each destroyed behaviour.
        /// </summary>
        static void ZniszczTeraz(Object o)
        {
            if (o.zniszczony) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) ZmianaAktywnosci(g, false);
                foreach (var d in g.transform.dzieci.ToArray()) ZniszczTeraz(d.gameObject);
                foreach (var k in g.komponenty) k.zniszczony = true;
                g.zniszczony = true;
                g.transform.parent?.dzieci.Remove(g.transform);
                obiekty.Remove(g);
                zachowania.RemoveAll(m => m.go == g);
                zderzacze.RemoveAll(c => c.go == g);
            }
            else if (o is Component k && !(k is Transform))
            {
                if (k is Collider2D c) { Wylaczony(c); zderzacze.Remove(c); }
                if (k is MonoBehaviour m) zachowania.Remove(m);
                k.zniszczony = true;
                k.go.komponenty.Remove(k);
            }
        }

        static void Zaladuj()
        {
            var cel = scenaDoZaladowania;
            scenaDoZaladowania = null;
            int indeks = cel is string n ? (nazwyScen.TryGetValue(n, out var i) ? i : -1) : (int)cel;
            if (indeks < 0 || !budowniczowie.ContainsKey(indeks)) { brakSceny(cel.ToString()); return; }
            foreach (var g in obiekty.Where(g => g.transform.parent == null && g.scena >= 0 && !g.prefab).ToArray()) ZniszczTeraz(g);
            doZniszczenia.RemoveAll(p => p.obiekt.zniszczony);
            biezacaScena = indeks;
            budowanie = true;
            try { budowniczowie[indeks](); }
            finally { budowanie = false; }
            Obudz();
        }

        internal static void ZaladujScene(object cel) => scenaDoZaladowania = cel;

        // ---- cloning ----
        internal static T Klonuj<T>(T original, Vector3? pozycja, Quaternion? obrot, Transform rodzic) where T : Object
        {
            var zrodlo = original is Component k ? k.gameObject : original as GameObject;
            if (zrodlo == null) throw new ArgumentException("Instantiate needs a GameObject or a Component");
            var mapa = new Dictionary<Object, Object>();
            bool bylo = budowanie;
            budowanie = true;
            GameObject kopia;
            try { kopia = KopiujDrzewo(zrodlo, mapa); }
            finally { budowanie = bylo; }
            kopia.transform.SetParent(rodzic, false);
            kopia.transform.localPosition = rodzic == null ? zrodlo.transform.position : zrodlo.transform.localPosition;
            if (pozycja.HasValue) kopia.transform.position = pozycja.Value;
            if (obrot.HasValue) kopia.transform.rotation = obrot.Value;
            foreach (var para in mapa)
                if (para.Key is Component zk && !(zk is Transform)) PrzepiszPola(zk, (Component)para.Value, mapa);
            if (!bylo && kopia.activeInHierarchy) Obudz();
            return (T)mapa[original];
        }

        static GameObject KopiujDrzewo(GameObject g, Dictionary<Object, Object> mapa)
        {
            var kopia = new GameObject(g.name + (mapa.Count == 0 ? "(Clone)" : "")) { tag = g.tag, layer = g.layer };
            kopia.SetActive(g.activeSelf);
            mapa[g] = kopia;
            mapa[g.transform] = kopia.transform;
            kopia.transform.localPosition = g.transform.localPosition;
            kopia.transform.localScale = g.transform.localScale;
            kopia.transform.localRotation = g.transform.localRotation;
            foreach (var k in g.komponenty)
                if (!(k is Transform)) { var nk = (Component)Activator.CreateInstance(k.GetType(), true); kopia.Dolacz(nk); mapa[k] = nk; }
            foreach (var d in g.transform.dzieci) KopiujDrzewo(d.gameObject, mapa).transform.SetParent(kopia.transform, false);
            return kopia;
        }

        static void PrzepiszPola(Component z, Component c, Dictionary<Object, Object> mapa)
        {
            for (var t = z.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
                        f.SetValue(c, KopiujWartosc(f.GetValue(z), mapa));
            if (z is Behaviour b) ((Behaviour)c).enabled = b.enabled;
        }

        static object KopiujWartosc(object v, Dictionary<Object, Object> mapa)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return mapa.TryGetValue(o, out var n) ? n : o;
                case string _: return v;
                case Array a:
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++) na.SetValue(KopiujWartosc(a.GetValue(i), mapa), i);
                    return na;
            }
            var typ = v.GetType();
            if (typ.IsPrimitive || typ.IsEnum || !typ.IsDefined(typeof(SerializableAttribute), false) || typ.Namespace == "System") return v;
            var kopia = Activator.CreateInstance(typ, true);
            foreach (var f in typ.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(kopia, KopiujWartosc(f.GetValue(v), mapa));
            return kopia;
        }

        // ---- 2D triggers ----
        static void Fizyka()
        {
            var aktywne = zderzacze.Where(c => !c.zniszczony && c.enabled && c.gameObject.activeInHierarchy && !c.gameObject.JestZasobem).ToList();
            var kosze = new Dictionary<(int, int), List<Collider2D>>();
            var obszary = new Dictionary<Collider2D, Rect>();
            var teraz = new HashSet<(Collider2D, Collider2D)>();
            foreach (var c in aktywne)
            {
                var r = obszary[c] = c.Obszar();
                // Each collider is filed in at most 64 by 64 one-unit cells, counted from its
                // lower corner. A larger collider therefore misses overlaps beyond that reach,
                // unless the other collider's own cells reach it; Unity's 2D physics has no such
                // cap.
                for (int x = (int)Math.Floor(r.xMin); x <= (int)Math.Floor(r.xMax) && x - (int)Math.Floor(r.xMin) < 64; x++)
                    for (int y = (int)Math.Floor(r.yMin); y <= (int)Math.Floor(r.yMax) && y - (int)Math.Floor(r.yMin) < 64; y++)
                    {
                        if (!kosze.TryGetValue((x, y), out var lista)) kosze[(x, y)] = lista = new List<Collider2D>();
                        foreach (var inny in lista)
                        {
                            var para = inny.id < c.id ? (inny, c) : (c, inny);
                            if (inny.go != c.go && !teraz.Contains(para) && Collider2D.Nakladaja(para.Item1, para.Item2)) teraz.Add(para);
                        }
                        lista.Add(c);
                    }
            }
            var wyjscia = wyjsciaOdlozone.ToList();
            wyjsciaOdlozone.Clear();
            wyjscia.AddRange(styki.Where(s => !teraz.Contains(s)).OrderBy(s => s.Item1.id).ThenBy(s => s.Item2.id));
            var wejscia = teraz.Where(s => !styki.Contains(s)).OrderBy(s => s.Item1.id).ThenBy(s => s.Item2.id).ToList();
            styki.Clear();
            styki.UnionWith(teraz);
            foreach (var (a, b) in wyjscia) { DoWszystkich(a.go, "OnTriggerExit2D", b); DoWszystkich(b.go, "OnTriggerExit2D", a); }
            foreach (var (a, b) in wejscia)
                if (styki.Contains((a, b))) { DoWszystkich(a.go, "OnTriggerEnter2D", b); DoWszystkich(b.go, "OnTriggerEnter2D", a); }
        }

        // ---- mouse ----
        /// <summary>The host's click at a world point: OnMouseDown on the collider under it, Mouse0 down this frame.</summary>
        public static void Kliknij(float x, float y) { klikniecie = new Vector3(x, y, 0); UstawMysz(x, y); Input.Wcisnij(KeyCode.Mouse0); }
        /// <summary>The host's mouse move to a world point.</summary>
        public static void Najedz(float x, float y) => UstawMysz(x, y);

        static void UstawMysz(float x, float y)
        {
            var kam = Camera.main;
            Input.mousePosition = kam != null ? kam.WorldToScreenPoint(new Vector3(x, y, 0)) : new Vector3(x, y, 0);
        }

        /// <summary>The object that the mouse reaches at a world point: the camera's event mask and the Ignore Raycast
        /// layer (2) leave colliders out; then the nearest to the camera, the one drawn on top, the last created.</summary>
        public static GameObject ObiektPod(float x, float y)
        {
            var p = new Vector2(x, y);
            var kam = Camera.main;
            int maska = kam != null ? kam.eventMask : -1;
            float blisko = kam != null ? kam.transform.position.z + kam.nearClipPlane : float.MinValue;
            return zderzacze.Where(c => !c.zniszczony && c.enabled && c.gameObject.activeInHierarchy && !c.gameObject.JestZasobem && c.transform.position.z >= blisko
                                        && c.gameObject.layer != 2 && (maska & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(p))
                .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.GetComponent<SpriteRenderer>()?.sortingOrder ?? 0)
                .ThenByDescending(c => c.id).Select(c => c.gameObject).FirstOrDefault();
        }

        /// <summary>
        /// Only OnMouseEnter, OnMouseExit and OnMouseDown are sent here. Unity also sends
        /// OnMouseOver every frame the pointer stays over a collider, and sends OnMouseUp and
        /// OnMouseDrag.
        /// </summary>
        static void Mysz()
        {
            var kam = Camera.main;
            var swiat = kam != null ? kam.ScreenToWorldPoint(Input.mousePosition) : Input.mousePosition;
            var pod = ObiektPod(swiat.x, swiat.y);
            if (pod != podMysza)
            {
                if (podMysza) DoWszystkich(podMysza, "OnMouseExit");
                podMysza = pod;
                if (pod) DoWszystkich(pod, "OnMouseEnter");
            }
            if (klikniecie.HasValue)
            {
                klikniecie = null;
                if (pod) DoWszystkich(pod, "OnMouseDown");
            }
        }
    }
}
