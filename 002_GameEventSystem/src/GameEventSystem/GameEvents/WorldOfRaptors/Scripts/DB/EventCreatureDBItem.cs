/*
 * One creature row, holding its sprite and scale, serialized by Unity.
 */
using System;
using UnityEngine;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB
{
    [Serializable]
    public class EventCreatureDBItem
    {
        public Sprite Skin;
        public float Scale;
    }
}
