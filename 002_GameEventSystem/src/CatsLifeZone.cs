using UnityEngine;

/// <summary>
/// The area of the planet where creatures live: a rectangle of the given size around this object.
/// </summary>
public class CatsLifeZone : MonoBehaviour
{
    private static CatsLifeZone instance;

    [SerializeField] private Vector2 size = new Vector2(4f, 6f);

    /// <summary>A random point inside the zone.</summary>
    public static Vector2 GetRandomVector2
    {
        get
        {
            Vector3 center = GetCenterOfZone;
            Vector2 half = instance.size * 0.5f;
            return new Vector2(center.x + Random.Range(-half.x, half.x), center.y + Random.Range(-half.y, half.y));
        }
    }

    public static Vector3 GetCenterOfZone
    {
        get { return instance.transform.position; }
    }

    private void Awake()
    {
        instance = this;
    }
}
