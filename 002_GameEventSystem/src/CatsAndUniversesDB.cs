/// <summary>The older creature lookup by universe (race) and id, answered by CreaturesDB.</summary>
public static class CatsAndUniversesDB
{
    public static CatInfo GetCatInfo(int universe, int idCat)
    {
        return new CatInfo { CatSprite = CreaturesDB.GetSpriteOfCreature(idCat, (TypeRace)universe) };
    }
}
