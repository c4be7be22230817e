// SKELETON: to be written
using System;
using GUIScripts.SpaceScreen;

public class MainGameWindow
{
    public void SetActiveCanvasOfferPurchaseButton(bool value) { throw new System.NotImplementedException(); }
}
