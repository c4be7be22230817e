// SKELETON: to be written

public class FallAnimationPopup : BasePopup
{
}
