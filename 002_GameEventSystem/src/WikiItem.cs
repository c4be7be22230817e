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

    protected virtual void Init()
    {
        SetActive(false);
    }

    /// <summary>Each wiki's cell shows its own opened and locked looks.</summary>
    public virtual void SetActive(bool isActive)
    {
    }

    public abstract int GetId { get; }
}
