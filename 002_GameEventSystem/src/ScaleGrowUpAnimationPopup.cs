// SKELETON: to be written

public class ScaleGrowUpAnimationPopup : BasePopup
{
}
