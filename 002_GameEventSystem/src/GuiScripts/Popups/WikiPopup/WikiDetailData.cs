// SKELETON: to be written
using System;
using UnityEngine;

namespace GuiScripts.Popups.WikiPopup
{
    public class WikiDetailData
    {
        protected void SetName(string name) { throw new System.NotImplementedException(); }
        protected void SetDescription(string description) { throw new System.NotImplementedException(); }
        protected void SetSprite(Sprite sprite) { throw new System.NotImplementedException(); }
        protected void SetMeters(string meters) { throw new System.NotImplementedException(); }
    }
}
