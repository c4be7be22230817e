// SKELETON: to be written

public enum TypeAI
{
    Greedy,
}
