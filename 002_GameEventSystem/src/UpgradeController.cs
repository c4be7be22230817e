/*
 * Unlocks improvements as the player opens more cats. It lights the laboratory button's attention
 * marker while any accessible improvement has not yet had its first purchase. Awake caches all
 * improvement types, subscribes the check to the new-cat event and runs it once. Refresh reruns
 * the same check through the static instance.
 */
using CoreScripts.PlayerData;
using System.Linq;
using UnityEngine;

public class UpgradeController : MonoBehaviour
{
    private static UpgradeController instance;
    [SerializeField] private ButtonInLaboratory upgradeButton;
    TypeImprovement[] improvements;

    public void Awake()
    {
        instance = this;
        // All values of the enum are listed, so new improvement types are checked as well, but a
        // type without a case in the switch never becomes accessible through this method.
        improvements = (from TypeImprovement t in System.Enum.GetValues(typeof(TypeImprovement)) select t).ToArray();
        PlayerData.PlayerProgressData.OpenedNewCatEvent += CheckUpgrades;
        CheckUpgrades();
    }
    public static void Refresh()
    {
        instance.CheckUpgrades();
    }
    public void CheckUpgrades()
    {
        bool foundImprovementWithoutAttention = false;
        for (int i = 0; i < improvements.Length; i++)
        {
            ImprovementData improvementData = PlayerData.PlayerProgressData.GetImprovementData(improvements[i]);
            // Improvements that are already accessible skip the unlock test, so this method never
            // takes access away.
            if (!improvementData.IsAccessible)
            {
                // Opened-cat counts required to unlock are: capsule time 5, auto-collect 6, magnet
                // 7, merge scale 8 and starting cat level 9. For example, with 7 cats opened,
                // capsule time, auto-collect and magnet become accessible.
                switch (improvements[i])
                {
                    case TypeImprovement.CreatingCapsuleTime:
                        if (PlayerData.PlayerProgressData.GetCountOpenedCats() >= 5)
                        {
                            improvementData.IsAccessible = true;
                        }
                        break;
                    case TypeImprovement.AutoCollectCoins:
                        if (PlayerData.PlayerProgressData.GetCountOpenedCats() >= 6)
                        {
                            improvementData.IsAccessible = true;
                        }
                        break;
                    case TypeImprovement.StartCatLevel:
                        if (PlayerData.PlayerProgressData.GetCountOpenedCats() >= 9)
                        {
                            improvementData.IsAccessible = true;
                        }
                        break;
                    case TypeImprovement.MergeScale:
                        if (PlayerData.PlayerProgressData.GetCountOpenedCats() >= 8)
                        {
                            improvementData.IsAccessible = true;
                        }
                        break;
                    case TypeImprovement.Magnet:
                        if (PlayerData.PlayerProgressData.GetCountOpenedCats() >= 7)
                        {
                            improvementData.IsAccessible = true;
                        }
                        break;
                }
            }
            if (improvementData.IsAccessible)
            {
                // The OR keeps the flag true for the rest of the loop once any accessible
                // improvement lacks its first purchase.
                foundImprovementWithoutAttention |= !improvementData.WasTheFirstPurchase;
            }
            
        }
        // The marker turns off only when no accessible improvement is still waiting for its first
        // purchase.
        upgradeButton.SetAttention(foundImprovementWithoutAttention);
    }
}
