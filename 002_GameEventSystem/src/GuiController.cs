// SKELETON: to be written
using System;
using GUIScripts.SpaceScreen;
using GuiScripts.Popups.NoRoomPopup;

public partial class GuiController : UnityEngine.MonoBehaviour
{
    public static GuiController Instance { get; set; }
    public event Action OnOpenSpaceScreenEvent;
    public event Action OnCloseSpaceScreenEvent;
    public event Action EndChangeRegionEvent;
    public MainGameWindow MainGameWindow { get; set; }
    public void OpenSpaceScreen(bool value) { throw new System.NotImplementedException(); }
    public void OpenNoInternetPopup() { throw new System.NotImplementedException(); }
    public void OpenNoDiamondsPopup() { throw new System.NotImplementedException(); }
    public void OpenNoRoomPopup(INoRoomData data) { throw new System.NotImplementedException(); }
}
