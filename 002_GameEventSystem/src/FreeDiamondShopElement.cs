/*
 * Shows a free one-diamond offer in the shop when its 8-hour timer is missing or has run out, and
 * hides it otherwise. Init loads the experiment model and the timer, so it must be called before
 * Refresh. TakeDiamond pays out and starts the wait again.
 */
using CoreScripts.PlayerData;

using ExperimentsSystemScripts;
using ExperimentsSystemScripts.Save.SaveModels;

using UnityEngine;

using Dordevel;

public class FreeDiamondShopElement : MonoBehaviour
{
    /// <summary>
    /// 28800 seconds, which is an 8-hour wait between free diamonds.
    /// </summary>
    private int timerTime = 8 * 60 * 60; // hours
    
    private TimerObject timer;
    private SpaceAndDiamondModel spaceAndDiamondModel;

    public void Init()
    {
        spaceAndDiamondModel = ExperimentsSystem.GetExperimentData<SpaceAndDiamondModel>(ExperimentName.SpaceAndDiamond);
        // When the store may not show the offer, the method returns before the timer is read, and
        // the active state stays as it was.
        if (!spaceAndDiamondModel.CanShowInStore)
        {
            return;
        }
        
        timer = TimeController.Instance.GetTimer(TypeTimer.FreeDiamondTimer);
        if (timer == null || timer.IsDone)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    
    public void TakeDiamond()
    {
        // Claiming is refused while the timer is running. No timer at all means the diamond has
        // never been taken.
        if (timer == null || timer.IsDone)
        {
            PlayerData.DataResources.AddMoney(1, TypeMoney.Diamond, fromShop: true);
            GuiController.Instance.OpenTakeDiamondGoods(1, TypeMoney.Diamond, "Diamond_Free");
            if (timer == null)
                timer = TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.FreeDiamondTimer, timerTime);
            else
                timer.Restart(TimeController.Instance.GetCurrentTime());
        }
    }
    
    public void Refresh()
    {
        if (!spaceAndDiamondModel.CanShowInStore)
        {
            return;
        }
        
        if (timer == null || timer.IsDone)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
