/// <summary>
/// The AI kinds; Greedy is its only member.
/// </summary>
public enum TypeAI
{
    Greedy,
}
