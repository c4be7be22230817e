// SKELETON: to be written
using System;
using UnityEngine;

namespace GUIScripts.SpaceScreen
{
    public class SpaceMap : UnityEngine.MonoBehaviour
    {
        public void ClickNebula() { throw new System.NotImplementedException(); }
        public void ScrollToPosition(Vector3 position) { throw new System.NotImplementedException(); }
    }
}
