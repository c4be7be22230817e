// SKELETON: to be written
using System;

public static class StoreItems
{
    public static StoreItem GetByNameKey(string nameKey) { throw new System.NotImplementedException(); }
}
