/// <summary>
/// The two currencies; the event's offer products use Diamond as their typeMoney.
/// </summary>
public enum TypeMoney
{
    Coin,
    Diamond,
}
