/// <summary>
/// Link kinds; ShareLink is its only member.
/// </summary>
public enum TypeLink
{
    ShareLink,
}
