// Stand-in for the Unity engine: layers, box colliders and the 2D ray cast against them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { ["Default"] = 0 };
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>A name seen for the first time gets the next free user layer (8 and up).</summary>
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out var layer))
                layers[layerName] = layer = Math.Max(8, layers.Values.Max() + 1);
            return layer;
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public struct ContactFilter2D
    {
        public LayerMask layerMask;
        public bool useLayerMask;
    }

    public struct RaycastHit2D
    {
        public Vector2 point;
        public float distance;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public class Collider2D : Component
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public static class Physics2D
    {
        /// <summary>
        /// Casts an endless ray against the active BoxCollider2Ds (axis-aligned boxes at position + offset)
        /// on the filter's layers and fills results nearest first. Returns the number of hits stored.
        /// </summary>
        public static int Raycast(Vector2 origin, Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results)
        {
            var dir = direction * (1f / direction.magnitude);
            var hits = new List<RaycastHit2D>();
            foreach (var obj in EngineLoop.objects)
            {
                if (!obj.activeInHierarchy || (contactFilter.useLayerMask && (contactFilter.layerMask & 1 << obj.layer) == 0))
                    continue;
                foreach (var box in obj.components.OfType<BoxCollider2D>())
                {
                    var center = (Vector2)box.transform.position + box.offset;
                    float near = 0f, far = float.PositiveInfinity;
                    if (Slab(origin.x, dir.x, center.x, box.size.x * 0.5f, ref near, ref far)
                        && Slab(origin.y, dir.y, center.y, box.size.y * 0.5f, ref near, ref far))
                        hits.Add(new RaycastHit2D { point = origin + dir * near, distance = near });
                }
            }

            int count = Math.Min(hits.Count, results.Length);
            hits.OrderBy(h => h.distance).Take(count).ToArray().CopyTo(results, 0);
            return count;
        }

        /// <summary>Narrows [near, far] to where the ray is inside the box on one axis.</summary>
        static bool Slab(float origin, float dir, float center, float half, ref float near, ref float far)
        {
            if (dir == 0f)
                return Math.Abs(origin - center) <= half;
            float t1 = (center - half - origin) / dir, t2 = (center + half - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
