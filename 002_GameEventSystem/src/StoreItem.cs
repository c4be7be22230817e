// SKELETON: to be written

public class StoreItem
{
    public double CountGoods { get; set; }
    public TypeMoney TypeMoney { get; set; }
}
