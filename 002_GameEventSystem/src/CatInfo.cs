using UnityEngine;

/// <summary>A creature of the older API, as the wiki buttons show it.</summary>
public class CatInfo
{
    public Sprite CatSprite { get; set; }
}
