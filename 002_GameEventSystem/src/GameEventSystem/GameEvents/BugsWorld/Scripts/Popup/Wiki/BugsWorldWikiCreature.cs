/*
 * Represents one creature slot in the wiki. SetCreatureData supplies the creature's skin.
 * SetActive shows either the creature with its lines, or the question mark alone. A click opens
 * the detail popup, and that popup's opened state comes from whether the question mark is hidden,
 * so SetActive decides how much detail the player sees.
 */
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Wiki
{
    /// <summary>
    /// Элемент для отображения существа в вики панели.
    /// </summary>
    public class BugsWorldWikiCreature : WikiItem, IPointerClickHandler
    {
        /// <summary>
        /// This id is used both for lookups into the controller's creature list and for the detail
        /// text keys.
        /// </summary>
        [Space(20)] [SerializeField] private int creatureId;
        [SerializeField] private Image creature;
        [SerializeField] private GameObject question;

        private EventCreatureDBItem data;

        protected override void Init()
        {
            base.Init();
        }

        public void SetCreatureData(EventCreatureDBItem data)
        {
            this.data = data;
            creature.sprite = this.data.Skin;
        }

        public override void SetActive(bool isActive)
        {
            base.SetActive(isActive);
            creature.gameObject.SetActive(isActive);
            question.SetActive(!isActive);

            for (var i = 0; i < lines.Length; i++)
            {
                lines[i].SetActive(isActive);
            }
        }

        public override int GetId => creatureId;

        public void OnPointerClick(PointerEventData eventData)
        {
            // A slot counts as opened only while its question mark is inactive, which follows the
            // last SetActive call.
            GuiController.Instance.OpenWikiDetailPopup(new BugsWorldWikiDetailData(GetId, data, !question.activeSelf));
        }
    }
}
