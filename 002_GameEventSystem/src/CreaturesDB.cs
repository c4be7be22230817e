// SKELETON: to be written
using System;
using UnityEngine;

public static class CreaturesDB
{
    public static Sprite GetSpriteOfCreature(int id, TypeRace race) { throw new System.NotImplementedException(); }
    public static Sprite GetRaceSpriteOfCreature(int id, TypeRace race) { throw new System.NotImplementedException(); }
    public static Sprite[] GetCreatureSkins(int id, TypeRace race) { throw new System.NotImplementedException(); }
    public static CreatureInfo GetCreatureInfo(int id) { throw new System.NotImplementedException(); }
    public static bool IsLastCreature(int id) { throw new System.NotImplementedException(); }
}
