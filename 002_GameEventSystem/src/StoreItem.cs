/// <summary>Goods that the store gives: an amount of a currency.</summary>
public class StoreItem
{
    public StoreItem(double countGoods, TypeMoney typeMoney)
    {
        CountGoods = countGoods;
        TypeMoney = typeMoney;
    }

    public double CountGoods { get; private set; }

    public TypeMoney TypeMoney { get; private set; }
}
