// SKELETON: to be written
using UnityEngine;

namespace GuiScripts.Popups.NoRoomPopup
{
    public interface INoRoomData
    {
        Sprite GetNewSprite();
    }
}
