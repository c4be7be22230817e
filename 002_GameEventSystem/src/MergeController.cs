/*
 * Counts merges in saved player progress and, when the count reaches the threshold for the
 * merge-scale improvement's current level, resets it to zero, starts the progress bar's prize
 * animation and plays a sound. Static calls reach the one instance stored in Awake. Refresh loads
 * the threshold and must run before AddMerge.
 */
using CoreScripts.PlayerData;
using UnityEngine;

public class MergeController : MonoBehaviour
{
    private static MergeController instance;
    [SerializeField] private MergeProgressBar mergeProgress;
    [SerializeField] private SoundName ScaleIsFullSound;
    ImprovementLevelInfo improvementLevelInfo;

    void Awake()
    {
        instance = this;
    }
  
    void Start()
    {
        Refresh();
    }
    public static void AddMerge()
    {
        PlayerData.PlayerProgressData.MergeCount++;
        CheckConditionForGivePrize();
    }
    private static void CheckConditionForGivePrize()
    {
        // Example: with a threshold of 10 and a stored count of 9, AddMerge raises the count to
        // 10, which meets the test, so the count returns to 0 and the prize plays.
        if (PlayerData.PlayerProgressData.MergeCount >= instance.improvementLevelInfo.Value)
        {
            PlayerData.PlayerProgressData.MergeCount = 0;
            instance.mergeProgress.StartAnimationOfGivingPrize();
            SoundController.Play2D(instance.ScaleIsFullSound);
        }
        instance.mergeProgress.SetNewAmmount(PlayerData.PlayerProgressData.MergeCount / instance.improvementLevelInfo.Value);
    }
    public static void Refresh()
    {
        // The bar is shown only when the merge-scale improvement is bought for use, and its
        // background follows that visibility.
        instance.mergeProgress.gameObject.SetActive(PlayerData.PlayerProgressData.GetImprovementData(TypeImprovement.MergeScale).IsBoughtForUsing);
        instance.mergeProgress.CheckBackGround(instance.mergeProgress.gameObject.activeInHierarchy);
        Canvas.ForceUpdateCanvases();
        // The threshold is loaded before the check below, which reads it and runs at once against
        // the current count.
        instance.improvementLevelInfo = ImprovementsDB.GetImprovementLevelInfo(TypeImprovement.MergeScale, PlayerData.PlayerProgressData.GetImprovementData(TypeImprovement.MergeScale).Level);
        CheckConditionForGivePrize();
    }
}
