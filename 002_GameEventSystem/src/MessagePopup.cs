using UnityEngine;
using UnityEngine.UI;

/// <summary>The plainest popup: it shows the text (and the picture, if any) that its caller hands it.</summary>
public class MessagePopup : ScaleGrowUpAnimationPopup
{
    [SerializeField] private Text messageText;
    [SerializeField] private Image image;

    public void SetData(string text, Sprite sprite = null)
    {
        messageText.text = text;
        image.sprite = sprite;
        image.gameObject.SetActive(sprite != null);
    }
}
