using UnityEngine;

/// <summary>
/// A creature's cell in a wiki: opened or locked (SetActive), with the lines that join it to the
/// next creature shown once it is opened.
/// </summary>
public abstract class WikiItem : MonoBehaviour
{
    [SerializeField] protected GameObject[] lines = new GameObject[0];

    private void Awake()
    {
        Init();
    }

    /// <summary>What a wiki's cell sets up when it is made.</summary>
    protected virtual void Init()
    {
    }

    /// <summary>Each wiki's cell shows its own opened and locked looks.</summary>
    public virtual void SetActive(bool isActive)
    {
    }

    public abstract int GetId { get; }
}
