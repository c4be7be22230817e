using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A creature's own walk: it crawls from one free cell of the field to another, stands still while
/// it is paused (held, dragged) and while it gives a coin, and goes on when resumed.
/// </summary>
public class CatAI : IDisposable
{
    private const float Speed = 0.3f;
    private const float GiveCoinTime = 0.3f;

    private Transform transform;
    private TypeAI typeAI;
    private Tween move;
    private Tween giveCoin;

    public event Action CatGivesCoinEvent;

    public CatAI(Transform transform, TypeAI typeAI)
    {
        this.transform = transform;
        this.typeAI = typeAI;
    }

    public void StartAI()
    {
        Resume();
    }

    public void Pause()
    {
        move?.Kill();
        move = null;
    }

    public void Resume()
    {
        if (transform == null)
        {
            return;
        }
        Pause();
        Vector3 target = CatGrid.GetRandomFreePosition().SetZ(transform.localPosition.z);
        float duration = Mathf.Max((target - transform.localPosition).magnitude / Speed, 0.1f);
        move = transform.DOLocalMove(target, duration).OnComplete(Resume);
    }

    /// <summary>The creature stops to give its coin; CatGivesCoinEvent says when it is done.</summary>
    public void StartGiveCoinAnimate()
    {
        Pause();
        giveCoin?.Kill();
        giveCoin = DOVirtual.DelayedCall(GiveCoinTime, () => CatGivesCoinEvent?.Invoke());
    }

    public void Dispose()
    {
        Pause();
        giveCoin?.Kill();
        giveCoin = null;
        CatGivesCoinEvent = null;
        transform = null;
    }
}
