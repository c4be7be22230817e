using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.Shared
{
    /// <summary>One creature in the scroll of a new-creature popup: its picture once opened, a question mark before, a mark when new.</summary>
    public class CreatureScrollItem : MonoBehaviour
    {
        [SerializeField] private Image creature;
        [SerializeField] private GameObject question;
        [SerializeField] private GameObject newMark;

        public void SetNewItem(Sprite sprite, bool isOpened, bool isNew)
        {
            creature.sprite = sprite;
            creature.gameObject.SetActive(isOpened);
            question.SetActive(!isOpened);
            newMark.SetActive(isNew);
        }
    }
}
