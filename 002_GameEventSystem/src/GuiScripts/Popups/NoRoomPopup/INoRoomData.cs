using UnityEngine;

namespace GuiScripts.Popups.NoRoomPopup
{
    /// <summary>What the no-room popup shows: the creature that would have been made.</summary>
    public interface INoRoomData
    {
        Sprite GetNewSprite();
    }
}
