using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The creatures of a planet: 24 ids, six per region (ids 0-5 live in region 0, 6-11 in region 1 and so on).
/// The sprites are blank placeholders; the skin sprites of a race are there only while ResourcesManager
/// holds that race loaded.
/// </summary>
public static class CreaturesDB
{
    public const int CreaturesCount = 24;
    public const int CreaturesInRegion = 6;
    public const int SkinsCount = 4;

    private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    private static readonly Dictionary<TypeRace, Sprite[][]> loadedSkins = new Dictionary<TypeRace, Sprite[][]>();

    public static Sprite GetSpriteOfCreature(int id, TypeRace race)
    {
        string name = $"creature_{race}_{id}";
        if (!sprites.TryGetValue(name, out Sprite sprite))
        {
            sprite = BlankSprite(name);
            sprites.Add(name, sprite);
        }
        return sprite;
    }

    /// <summary>Null while the race's asset bundle is not loaded.</summary>
    public static Sprite GetRaceSpriteOfCreature(int id, TypeRace race)
    {
        Sprite[] skins = GetCreatureSkins(id, race);
        return skins == null ? null : skins[0];
    }

    public static Sprite[] GetCreatureSkins(int id, TypeRace race)
    {
        return loadedSkins.TryGetValue(race, out Sprite[][] skins) ? skins[id] : null;
    }

    public static CreatureInfo GetCreatureInfo(int id)
    {
        return new CreatureInfo(id, id / CreaturesInRegion);
    }

    public static bool IsLastCreature(int id)
    {
        return id == CreaturesCount - 1;
    }

    /// <summary>Called by ResourcesManager when a race's bundle has loaded or is unloaded.</summary>
    public static void SetRaceSkins(TypeRace race, Sprite[][] skins)
    {
        if (skins == null)
        {
            loadedSkins.Remove(race);
        }
        else
        {
            loadedSkins[race] = skins;
        }
    }

    public static Sprite BlankSprite(string name)
    {
        return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
    }
}
