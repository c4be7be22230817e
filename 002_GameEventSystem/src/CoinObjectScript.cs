using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A pickup that shows what a tap earned: it appears at a point, rises for a second and then hands
/// itself back through CoinShowedAction (the pool deactivates it).
/// </summary>
public class CoinObjectScript : MonoBehaviour
{
    private const float ShowTime = 1f;
    private const float Rise = 0.5f;

    [SerializeField] private Text valueText;

    public Action<CoinObjectScript> CoinShowedAction;

    private Transform myTransform;

    public void Init()
    {
        myTransform = transform;
    }

    /// <summary>The text shows the value; the last argument changes nothing here.</summary>
    public void Show(Vector3 position, double value, string text, bool flag)
    {
        myTransform.DOKill();
        myTransform.position = position;
        valueText.text = text;
        myTransform.DOMove(position + Vector3.up * Rise, ShowTime).OnComplete(() => CoinShowedAction?.Invoke(this));
    }
}
