// SKELETON: to be written

public enum TypeLink
{
    ShareLink,
}
