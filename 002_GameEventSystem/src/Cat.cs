using CoreScripts.PlayerData;
using CoreScripts.PlayerData.SaveModels;
using DG.Tweening;
using Tools;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A creature on the planet, the view of one saved CreatureItem. The player drags it; a drop onto a
/// creature of the same id merges the two (CatController), and the input module holds it while dragged.
/// </summary>
public class Cat : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField] private SoundName appearSound;
    [SerializeField] private Button upgradeButton;

    public int GetId { get; private set; }
    public bool IsMergingCat { get; set; }
    public CreatureItem GetSavesCreatureItem { get; private set; }

    private CatController catController;

    private void Awake()
    {
        upgradeButton.gameObject.SetActive(false);
        upgradeButton.onClick.AddListener(() => GuiController.Instance.OpenNewCreatureUpgradePopup(this));
    }

    public void Init(CatController controller)
    {
        catController = controller;
    }

    /// <summary>Shows the button that offers to upgrade this creature for a rewarded video.</summary>
    public void SetCanUpgradeCreature(bool value)
    {
        upgradeButton.gameObject.SetActive(value);
    }

    public void BecomeNewCreature(CreatureItem item, bool withAnimation, bool withPlaySound)
    {
        GetSavesCreatureItem = item;
        GetId = item.Id;
        IsMergingCat = false;
        name = "Creature" + item.Id;
        if (item.Position == null)
        {
            item.Position = ((Vector3)CatsLifeZone.GetRandomVector2).ToMyVector3();
        }
        transform.localPosition = item.Position.ToVector3();
        SetCanUpgradeCreature(false);
        gameObject.SetActive(true);

        if (withAnimation)
        {
            transform.localScale = Vector3.zero;
            transform.DOScale(Vector3.one, 0.3f);
        }
        if (withPlaySound)
        {
            SoundController.Play2D(appearSound);
        }
    }

    /// <summary>The creature leaves the planet: its save item is removed and the view destroyed.</summary>
    public void KillCreature()
    {
        PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.RemoveCreature(GetSavesCreatureItem);
        catController.Forget(this);
        Destroy(gameObject);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        MyStandaloneInputModule.Instatce.Press(gameObject);
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = new Vector3(eventData.position.x, eventData.position.y, transform.position.z);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GetSavesCreatureItem.Position = transform.localPosition.ToMyVector3();
        MyStandaloneInputModule.Instatce.Release();
        catController.TryMerge(this);
    }
}
