using UnityEngine;

/// <summary>A tab beside the planet that the player taps to open something; its owner shows and hides it.</summary>
public class TabButtonSpript : MonoBehaviour
{
    /// <summary>A tab stays hidden until its owner shows it.</summary>
    public void Init()
    {
        HideButton();
    }

    public void ShowButton()
    {
        gameObject.SetActive(true);
    }

    public void HideButton()
    {
        gameObject.SetActive(false);
    }
}
