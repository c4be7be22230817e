// SKELETON: to be written
using System;
using UnityEngine;

public class GameController
{
    public static GameController Instance { get; set; }
    public void CreateCat(int id, Vector2 position) { throw new System.NotImplementedException(); }
    public CatController GetCatController() { throw new System.NotImplementedException(); }
}
