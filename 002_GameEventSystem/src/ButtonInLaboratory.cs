using UnityEngine;

/// <summary>The laboratory button: its attention mark shows while an unlocked upgrade was never bought.</summary>
public class ButtonInLaboratory : MonoBehaviour
{
    [SerializeField] private GameObject attention;

    public void SetAttention(bool value)
    {
        attention.SetActive(value);
    }
}
