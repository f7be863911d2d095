// Stand-in for the Unity engine's physics (UnityEngine.Collider, Physics, RaycastHit): every
// collider is a plain sphere around its object's position.
namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest active collider, not a trigger, that the ray meets.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            Vector3 d = direction.normalized;
            foreach (Collider c in Engine.Active<Collider>())
            {
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float off = (toCentre - d * along).magnitude;
                if (c.isTrigger || off > c.radius)
                    continue;
                float inside = System.MathF.Sqrt(c.radius * c.radius - off * off);
                float distance = along - inside >= 0 ? along - inside : along + inside;
                if (distance >= 0 && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
