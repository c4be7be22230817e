using System;
using Dordevel;
using GuiScripts.Popups.NoRoomPopup;
using UnityEngine;

/// <summary>
/// The game's GUI: the main window, the space screen and the popups. Each Open… method instantiates its
/// popup's prefab under the popups' parent and hands the popup its data.
/// </summary>
public partial class GuiController : MonoBehaviour
{
    private const string PrefabSuffix = "Prefab";

    [SerializeField] private Transform popups;
    [SerializeField] private MainGameWindow mainGameWindow;
    [SerializeField] private GameObject spaceScreen;

    [SerializeField] private MessagePopup noInternetPopupPrefab;
    [SerializeField] private MessagePopup noDiamondsPopupPrefab;
    [SerializeField] private MessagePopup noRoomPopupPrefab;

    public static GuiController Instance { get; private set; }

    public event Action OnOpenSpaceScreenEvent;
    public event Action OnCloseSpaceScreenEvent;
    public event Action EndChangeRegionEvent;

    public MainGameWindow MainGameWindow
    {
        get { return mainGameWindow; }
    }

    private void Awake()
    {
        Instance = this;
        spaceScreen.SetActive(false);
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Opens the space screen (true) or closes it back to the main game (false); closing it lands the player
    /// in a region, which ends a change of region.
    /// </summary>
    public void OpenSpaceScreen(bool value)
    {
        spaceScreen.SetActive(value);
        if (value)
        {
            OnOpenSpaceScreenEvent?.Invoke();
        }
        else
        {
            OnCloseSpaceScreenEvent?.Invoke();
            EndChangeRegionEvent?.Invoke();
        }
    }

    public void OpenNoInternetPopup()
    {
        OpenPopup(noInternetPopupPrefab).SetData(Localizator.Translate("Popup.NoInternet.Text"));
    }

    public void OpenNoDiamondsPopup()
    {
        OpenPopup(noDiamondsPopupPrefab).SetData(Localizator.Translate("Popup.NoDiamonds.Text"));
    }

    public void OpenNoRoomPopup(INoRoomData data)
    {
        OpenPopup(noRoomPopupPrefab).SetData(Localizator.Translate("Popup.NoRoom.Text"), data.GetNewSprite());
    }

    /// <summary>
    /// Instantiates a popup's prefab under the popups' parent. The instance is named after the prefab without
    /// its "Prefab" ending, first letter upper case: noRoomPopupPrefab opens as "NoRoomPopup".
    /// </summary>
    protected T OpenPopup<T>(T prefab) where T : BasePopup
    {
        T popup = Instantiate(prefab, popups);
        string name = prefab.name;
        if (name.EndsWith(PrefabSuffix, StringComparison.OrdinalIgnoreCase))
        {
            name = name.Substring(0, name.Length - PrefabSuffix.Length);
        }
        popup.name = name.Length > 0 ? char.ToUpperInvariant(name[0]) + name.Substring(1) : name;
        return popup;
    }
}
