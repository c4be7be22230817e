// SKELETON: to be written
using System;

public class TutorialController
{
    public static TutorialController Instance { get; set; }
    public bool IsTutorialActive() { throw new System.NotImplementedException(); }
}
