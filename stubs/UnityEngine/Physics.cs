// Stand-in for the Unity engine (not Unity itself): 2D box colliders and point queries.
namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal struct Rect
        {
            public float x0, y0, x1, y1;
            public bool Overlaps(Rect o) { return x0 < o.x1 && o.x0 < x1 && y0 < o.y1 && o.y0 < y1; }
            public bool Contains(Vector2 p) { return x0 <= p.x && p.x <= x1 && y0 <= p.y && p.y <= y1; }
        }

        // The world box: position + offset x scale, size x scale, the scale including the parents'.
        internal Rect Box()
        {
            Vector3 s = transform.lossyScale;
            Vector3 p = transform.position;
            float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
            float hw = Mathf.Abs(size.x * s.x) / 2f, hh = Mathf.Abs(size.y * s.y) / 2f;
            return new Rect { x0 = cx - hw, y0 = cy - hh, x1 = cx + hw, y1 = cy + hh };
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, -1); }

        // The first enabled collider of an active object on one of the mask's layers that holds the point.
        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            foreach (GameObject g in Host.all)
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
                var bc = g.GetComponent<BoxCollider2D>();
                if (bc != null && bc.enabled && bc.Box().Contains(point)) return bc;
            }
            return null;
        }
    }
}
