/*
 * Pulses the button to 1.1 times its size and back, 0.2 s each way, once every 3 s. SetPause stops
 * the pulsing and restores the normal scale.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>A button that draws the eye: it pulses every few seconds unless it is paused.</summary>
public class ConversionButton : MonoBehaviour
{
    private const float Period = 3f;
    private const float PulseTime = 0.2f;

    private bool paused;
    private float untilPulse = Period;

    public void SetPause(bool value)
    {
        paused = value;
        // Resetting the countdown means the first pulse after unpausing comes a full period later
        // rather than at once.
        untilPulse = Period;
        if (paused)
        {
            // This kills any running pulse so a paused button is not left stuck at a larger size.
            transform.DOKill();
            transform.localScale = Vector3.one;
        }
    }

    private void Update()
    {
        if (paused)
        {
            return;
        }
        untilPulse -= Time.deltaTime;
        if (untilPulse > 0)
        {
            return;
        }
        untilPulse = Period;
        // SetTarget ties the sequence to the transform, so the DOKill in SetPause also stops it.
        DOTween.Sequence()
            .Append(transform.DOScale(Vector3.one * 1.1f, PulseTime))
            .Append(transform.DOScale(Vector3.one, PulseTime))
            .SetTarget(transform);
    }
}
