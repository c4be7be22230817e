using UnityEngine;

/// <summary>The game's tutorial: while it runs, no ad offer interrupts it. The scene's tutorial sets the flag.</summary>
public class TutorialController : MonoBehaviour
{
    [SerializeField] private bool tutorialActive;

    public static TutorialController Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    public bool IsTutorialActive()
    {
        return tutorialActive;
    }
}
