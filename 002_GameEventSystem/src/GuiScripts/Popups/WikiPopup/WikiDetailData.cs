using UnityEngine;

namespace GuiScripts.Popups.WikiPopup
{
    /// <summary>What the wiki's detail popup shows about one creature; each event fills it its own way.</summary>
    public class WikiDetailData
    {
        public string Name { get; private set; }
        public string Description { get; private set; }
        public Sprite Sprite { get; private set; }
        public string Meters { get; private set; }

        protected void SetName(string name)
        {
            Name = name;
        }

        protected void SetDescription(string description)
        {
            Description = description;
        }

        protected void SetSprite(Sprite sprite)
        {
            Sprite = sprite;
        }

        protected void SetMeters(string meters)
        {
            Meters = meters;
        }
    }
}
