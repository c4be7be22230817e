// SKELETON: to be written
using UnityEngine;

public class CatsLifeZone
{
    public static Vector2 GetRandomVector2 { get; set; }
    public static Vector3 GetCenterOfZone { get; set; }
}
