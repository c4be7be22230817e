// SKELETON: to be written
using UnityEngine;
using GameEventSystem;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB
{
    public class EventCreatureDBItem
    {
        public Sprite Skin;
        public float Scale;
    }
}
