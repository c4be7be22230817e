// SKELETON: to be written
using System;
using UnityEngine;
using GameEventSystem;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB
{
    public class EventCreatureDB : UnityEngine.ScriptableObject
    {
        public EventCreatureDBItem this[int index] { get { throw new System.NotImplementedException(); } }
    }
}
