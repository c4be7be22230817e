using UnityEngine;

/// <summary>The main game screen's window.</summary>
public class MainGameWindow : MonoBehaviour
{
    [SerializeField] private GameObject canvasOfferPurchaseButton;

    /// <summary>Shows or hides the button that opens the event offers.</summary>
    public void SetActiveCanvasOfferPurchaseButton(bool value)
    {
        canvasOfferPurchaseButton.SetActive(value);
    }
}
