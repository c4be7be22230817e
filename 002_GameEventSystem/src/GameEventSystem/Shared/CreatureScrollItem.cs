// SKELETON: to be written
using System;
using UnityEngine;
using GameEventSystem;

namespace GameEventSystem.Shared
{
    public class CreatureScrollItem : UnityEngine.MonoBehaviour
    {
        public void SetNewItem(Sprite sprite, bool isOpened, bool isNew) { throw new System.NotImplementedException(); }
    }
}
