// SKELETON: to be written
using UnityEngine;

public class CatInfo
{
    public Sprite CatSprite { get; set; }
}
