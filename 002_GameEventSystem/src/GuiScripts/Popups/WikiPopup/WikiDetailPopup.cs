/*
 * Copies one WikiDetailData's name, description, size and picture into the detail popup's fields.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GuiScripts.Popups.WikiPopup
{
    /// <summary>One creature of a wiki: its name, picture, size and description.</summary>
    public class WikiDetailPopup : ScaleGrowUpAnimationPopup
    {
        [SerializeField] private Text nameText;
        [SerializeField] private Text descriptionText;
        [SerializeField] private Text metersText;
        [SerializeField] private Image image;

        public void SetData(WikiDetailData data)
        {
            nameText.text = data.Name;
            descriptionText.text = data.Description;
            metersText.text = data.Meters;
            image.sprite = data.Sprite;
            // The image object is hidden when Sprite is null, so data that never called SetSprite
            // shows no blank picture.
            image.gameObject.SetActive(data.Sprite != null);
        }
    }
}
