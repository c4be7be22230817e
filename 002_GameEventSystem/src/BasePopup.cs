using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every popup. GuiController instantiates a popup's prefab under the GUI; the popup runs Init when it
/// wakes and Show when it appears, and counts as open while it is enabled. Close destroys it.
/// </summary>
public class BasePopup : MonoBehaviour
{
    private static readonly HashSet<BasePopup> openPopups = new HashSet<BasePopup>();

    /// <summary>Raised with the new number of open popups whenever a popup appears or goes away.</summary>
    public static event Action<int> NumberOfPopupsChangedEvent;

    /// <summary>Raised once when the popup is closed.</summary>
    public event Action ClosedEvent;

    private bool closed;

    public static int GetCountPopups
    {
        get { return openPopups.Count; }
    }

    /// <summary>Forgets the handlers of the popup-count event (a new scene starts with none).</summary>
    public static void ResetStatics()
    {
        NumberOfPopupsChangedEvent = null;
        openPopups.Clear();
    }

    private void Awake()
    {
        Init();
    }

    private void OnEnable()
    {
        if (openPopups.Add(this))
        {
            NumberOfPopupsChangedEvent?.Invoke(openPopups.Count);
        }
        Show();
    }

    private void OnDisable()
    {
        if (openPopups.Remove(this))
        {
            NumberOfPopupsChangedEvent?.Invoke(openPopups.Count);
        }
    }

    protected virtual void Init()
    {
    }

    /// <summary>Shows the window; popups without an open animation are open at once.</summary>
    protected virtual void Show()
    {
        OnOpenWindowComplete();
    }

    protected virtual void OnOpenWindowComplete()
    {
    }

    protected virtual void OnPressNo()
    {
        Close();
    }

    /// <summary>The No / close button.</summary>
    public void PressNo()
    {
        OnPressNo();
    }

    public void Close()
    {
        if (closed)
        {
            return;
        }
        closed = true;
        ClosedEvent?.Invoke();
        Destroy(gameObject);
    }
}
