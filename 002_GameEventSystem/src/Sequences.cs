using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;

    private void Start()
    {
        // Create a sequence for the target animation
        Sequence s = DOTween.Sequence();
        // Add a movement tween at the beginning
        s.Append(target.DOMoveY(2, 1));
        // Add a rotation tween that runs together with the previous one
        s.Join(target.DORotate(new Vector3(0, 135, 0), 1, RotateMode.Fast));
        // Add a downscale tween after the previous ones
        s.Append(target.DOScaleY(.2f, 1));
        // Insert a relative X movement at the start, lasting as long as the Sequence
        s.Insert(0f, target.DOMoveX(4, s.Duration()).SetRelative());
        // Set this Sequence to loop 4 times with a Yoyo loop type
        s.SetLoops(4, LoopType.Yoyo);
    }
}
