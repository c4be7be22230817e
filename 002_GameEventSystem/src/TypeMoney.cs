// SKELETON: to be written

public enum TypeMoney
{
    Coin,
    Diamond,
}
