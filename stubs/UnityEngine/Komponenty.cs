// A plain stand-in for Unity's engine: 2D colliders, sprites, audio and animators. Nothing is drawn or heard:
// these hold what is set on them; colliders give the shapes that the triggers and the mouse use.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal Vector3 Srodek => transform.position + Vector3.Scale(transform.lossyScale, offset);
        internal virtual Rect Obszar() => new Rect(Srodek.x, Srodek.y, 0, 0);
        public virtual bool OverlapPoint(Vector2 p) => false;
        internal static bool Nakladaja(Collider2D a, Collider2D b)
        {
            const float e = 1e-4f;
            if (a is CircleCollider2D ka && b is CircleCollider2D kb)
                return Vector2.Distance(ka.Srodek, kb.Srodek) < ka.Promien + kb.Promien - e;
            if (a is CircleCollider2D k1) return OkragProstokat(k1, b.Obszar(), e);
            if (b is CircleCollider2D k2) return OkragProstokat(k2, a.Obszar(), e);
            Rect x = a.Obszar(), y = b.Obszar();
            return x.xMin < y.xMax - e && y.xMin < x.xMax - e && x.yMin < y.yMax - e && y.yMin < x.yMax - e;
        }
        static bool OkragProstokat(CircleCollider2D k, Rect r, float e)
        {
            var s = k.Srodek;
            float dx = s.x - Mathf.Clamp(s.x, r.xMin, r.xMax), dy = s.y - Mathf.Clamp(s.y, r.yMin, r.yMax);
            return Math.Sqrt(dx * dx + dy * dy) < k.Promien - e;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        /// <summary>
        /// The box is axis-aligned here and ignores the transform's rotation, while Unity's
        /// BoxCollider2D rotates with it.
        /// </summary>
        internal override Rect Obszar()
        {
            var s = Srodek;
            var sk = transform.lossyScale;
            float w = Math.Abs(size.x * sk.x), h = Math.Abs(size.y * sk.y);
            return new Rect(s.x - w / 2, s.y - h / 2, w, h);
        }
        public override bool OverlapPoint(Vector2 p) => Obszar().Contains(p);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float Promien => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
        internal override Rect Obszar() { var s = Srodek; var r = Promien; return new Rect(s.x - r, s.y - r, 2 * r, 2 * r); }
        public override bool OverlapPoint(Vector2 p) => Vector2.Distance(p, Srodek) <= Promien;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public int sortingOrder;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        bool gra;
        public bool isPlaying => gra;
        /// <summary>
        /// Only sets a flag, so isPlaying stays true until Pause or Stop, while Unity's turns false
        /// when the clip ends.
        /// </summary>
        public void Play() => gra = true;
        public void Pause() => gra = false;
        public void Stop() => gra = false;
    }

    public class Animator : Behaviour { }
}
