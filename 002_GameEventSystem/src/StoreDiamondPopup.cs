// SKELETON: to be written

public class StoreDiamondPopup : ScaleGrowUpAnimationPopup
{
}
