// A plain stand-in for Unity's engine (UnityEngine): objects, Unity's null, lookup, cloning and destruction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int ostatnieId;
        internal readonly int id = ++ostatnieId;
        internal bool zniszczony;
        string nazwa = "";

        public virtual string name { get => nazwa; set => nazwa = value; }
        public int GetInstanceID() => id;
        public override string ToString() => name;
        public override bool Equals(object o) => o is Object b ? this == b : o is null && !this;
        public override int GetHashCode() => id;

        static bool Brak(Object o) => o is null || o.zniszczony;
        public static bool operator ==(Object a, Object b) => Brak(a) || Brak(b) ? Brak(a) && Brak(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Brak(o);

        public static void Destroy(Object o) => Silnik.Zniszcz(o, 0f);
        public static void Destroy(Object o, float t) => Silnik.Zniszcz(o, t);
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o is Component k ? k.gameObject : o as GameObject;
            if (go != null) go.transform.root.gameObject.scena = -1;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var wynik = new List<T>();
            foreach (var go in Silnik.obiekty.ToArray())
                if (!go.zniszczony && !go.JestZasobem && (includeInactive || go.activeInHierarchy))
                {
                    if (go is T t) wynik.Add(t);
                    foreach (var k in go.komponenty) if (k is T tk && !k.zniszczony) wynik.Add(tk);
                }
            return wynik.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object => Silnik.Klonuj(original, null, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Silnik.Klonuj(original, null, null, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Silnik.Klonuj(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Silnik.Klonuj(original, position, rotation, parent);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> komponenty = new List<Component>();
        bool aktywny = true;
        internal int scena;
        /// <summary>The host's mark for a prefab: an asset outside every scene, cloned by Instantiate.</summary>
        public bool prefab;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            scena = Silnik.biezacaScena;
            var t = new Transform();
            Dolacz(t);
            Silnik.obiekty.Add(this);
        }

        public Transform transform => (Transform)komponenty[0];
        public GameObject gameObject => this;
        public bool activeSelf => aktywny;
        public bool activeInHierarchy => aktywny && !zniszczony && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool JestZasobem => transform.root.gameObject.prefab;

        public void SetActive(bool value)
        {
            if (aktywny == value) return;
            bool przed = activeInHierarchy;
            aktywny = value;
            if (przed != activeInHierarchy) Silnik.ZmianaAktywnosci(this, !przed);
        }

        internal void Dolacz(Component k)
        {
            k.go = this;
            komponenty.Add(k);
            if (k is MonoBehaviour m) Silnik.zachowania.Add(m);
            if (k is Collider2D c) Silnik.zderzacze.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type typ)
        {
            var k = (Component)Activator.CreateInstance(typ, true);
            Dolacz(k);
            if (k is MonoBehaviour m) Silnik.PoDodaniu(m);
            return k;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type typ) => komponenty.FirstOrDefault(k => !k.zniszczony && typ.IsInstanceOfType(k));
        public T[] GetComponents<T>() => komponenty.Where(k => !k.zniszczony).OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var wynik = new List<T>();
            // the object itself is searched whatever its state; a child only if it is active itself
            void Zbierz(GameObject g)
            {
                if (!includeInactive && g != this && !g.activeSelf) return;
                wynik.AddRange(g.GetComponents<T>());
                foreach (var d in g.transform.dzieci) Zbierz(d.gameObject);
            }
            Zbierz(this);
            return wynik.ToArray();
        }
        /// <summary>
        /// Also searches inactive objects, while Unity's GetComponentInParent without
        /// includeInactive skips them.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var k = t.gameObject.GetComponent<T>();
                if (k != null) return k;
            }
            return default;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type typ) => go.GetComponent(typ);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool wlaczony = true;
        public bool enabled
        {
            get => wlaczony;
            set
            {
                if (wlaczony == value) return;
                wlaczony = value;
                if (this is Collider2D c && !value) Silnik.Wylaczony(c);
            }
        }
        public bool isActiveAndEnabled => wlaczony && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool obudzony, wystartowany;
    }

    public class Transform : Component
    {
        Transform rodzic;
        internal readonly List<Transform> dzieci = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get => rodzic; set => SetParent(value, true); }
        public Transform root => rodzic == null ? this : rodzic.root;

        /// <summary>
        /// Ignores rotation, while Unity's lossyScale takes parent rotation into account.
        /// </summary>
        public Vector3 lossyScale => rodzic == null ? localScale : Vector3.Scale(rodzic.lossyScale, localScale);
        /// <summary>
        /// Combines parent position and scale only: parent rotation is not applied to
        /// localPosition, while Unity rotates localPosition by it.
        /// </summary>
        public Vector3 position
        {
            get => rodzic == null ? localPosition : rodzic.position + Vector3.Scale(rodzic.lossyScale, localPosition);
            set => localPosition = rodzic == null ? value : Vector3.Dziel(value - rodzic.position, rodzic.lossyScale);
        }
        public Quaternion rotation
        {
            get => rodzic == null ? localRotation : rodzic.rotation * localRotation;
            set => localRotation = rodzic == null ? value : Quaternion.Inverse(rodzic.rotation) * value;
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var poz = position;
            bool przed = go.activeInHierarchy;
            rodzic?.dzieci.Remove(this);
            rodzic = p;
            p?.dzieci.Add(this);
            // Keeps only the world position, while Unity's SetParent with worldPositionStays also
            // keeps world rotation and scale by changing the local ones.
            if (worldPositionStays) position = poz;
            if (przed != go.activeInHierarchy) Silnik.ZmianaAktywnosci(go, !przed);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    /// <summary>
    /// The header text is dropped here, while Unity's HeaderAttribute keeps it in its header field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
