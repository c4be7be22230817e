using System.Collections.Generic;
using UnityEngine;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB
{
    /// <summary>
    /// The event planet's creature table, indexed by creature id (0 to 7): each creature is a size
    /// larger than the one it evolves from. The skins are blank placeholders for the missing art.
    /// </summary>
    public class EventCreatureDB : ScriptableObject
    {
        [SerializeField] private List<EventCreatureDBItem> creatures = new List<EventCreatureDBItem>
        {
            Creature(0, 0.5f), Creature(1, 0.6f), Creature(2, 0.7f), Creature(3, 0.8f),
            Creature(4, 0.9f), Creature(5, 1f), Creature(6, 1.1f), Creature(7, 1.2f),
        };

        public EventCreatureDBItem this[int index] => creatures[index];

        private static EventCreatureDBItem Creature(int id, float scale)
        {
            Texture2D texture = new Texture2D(1, 1) { name = "Creature" + id };
            return new EventCreatureDBItem
            {
                Skin = Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f)),
                Scale = scale
            };
        }
    }
}
