/*
 * Shows one cat in a wiki grid. Init must run first to store the id and callback and pick the
 * sprite; a click then runs the callback and opens that cat's detail popup.
 */
using CoreScripts.PlayerData;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class WikiCatButtonScript : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private Image catImage;
    [SerializeField] private Sprite defaultCatSprite;
    [SerializeField] private Transform importantIco;

    private int idCat;
    Action callBack;
    public void Init(int idCat, bool isOpened, Action callBack)
    {
        this.callBack = callBack;
        this.idCat = idCat;
        // Unopened cats show the placeholder; opened ones look up their sprite in the player's
        // current universe.
        catImage.sprite = !isOpened ? defaultCatSprite : CatsAndUniversesDB.GetCatInfo(PlayerData.PlayerProgressData.GetActualUniverse, idCat).CatSprite;
        importantIco.gameObject.SetActive(false);
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // The callback is optional; a null callback still opens the popup.
        if (callBack != null)
            callBack();

        GuiController.Instance.OpenWikiDetailPopup(idCat);
    }
}
