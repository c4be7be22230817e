// SKELETON: to be written
using System;

public static class CatsAndUniversesDB
{
    public static CatInfo GetCatInfo(int universe, int idCat) { throw new System.NotImplementedException(); }
}
