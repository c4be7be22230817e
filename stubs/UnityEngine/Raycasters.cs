// Stand-in for Unity's raycasters (UnityEngine.EventSystems: BaseRaycaster, Physics2DRaycaster,
// RaycastResult). Physics2DRaycaster takes the pointer's position as a world position and finds the
// active objects whose enabled Collider2D bounds contain it, nearest first (lowest z, then the highest
// renderer sortingOrder, then scene order). Nothing is projected through a camera. See README "Stand-ins".
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }

        public BaseRaycaster module;

        public float distance;

        public int index;

        public int sortingOrder;

        public Vector3 worldPosition;

        public Vector2 screenPosition;
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }

    [RequireComponent(typeof(Camera))]
    public class Physics2DRaycaster : BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Vector2 point = eventData.position;
            List<RaycastResult> hits = new List<RaycastResult>();
            foreach (GameObject root in Engine.Roots)
            {
                foreach (Collider2D collider in root.GetComponentsInChildren<Collider2D>(false))
                {
                    if (!collider.enabled || !Contains(collider.bounds, point))
                    {
                        continue;
                    }
                    Vector3 position = collider.transform.position;
                    Renderer renderer = collider.GetComponent<Renderer>();
                    hits.Add(new RaycastResult
                    {
                        gameObject = collider.gameObject,
                        module = this,
                        distance = position.z - transform.position.z,
                        index = hits.Count,
                        sortingOrder = renderer != null ? renderer.sortingOrder : 0,
                        worldPosition = new Vector3(point.x, point.y, position.z),
                        screenPosition = point
                    });
                }
            }
            hits.Sort(Nearer);
            for (int i = 0; i < hits.Count; i++)
            {
                RaycastResult hit = hits[i];
                hit.index = resultAppendList.Count;
                resultAppendList.Add(hit);
            }
        }

        private static bool Contains(Bounds bounds, Vector2 point)
        {
            Vector3 min = bounds.min;
            Vector3 max = bounds.max;
            // Only the box is tested, so a circle collider also takes points in its corners,
            // unlike Unity.
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }

        private static int Nearer(RaycastResult a, RaycastResult b)
        {
            if (a.distance != b.distance)
            {
                return a.distance.CompareTo(b.distance);
            }
            if (a.sortingOrder != b.sortingOrder)
            {
                return b.sortingOrder.CompareTo(a.sortingOrder);
            }
            return a.index.CompareTo(b.index);
        }
    }
}
