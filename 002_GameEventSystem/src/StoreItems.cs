using System.Collections.Generic;

/// <summary>The store's goods by name key.</summary>
public static class StoreItems
{
    private static readonly Dictionary<string, StoreItem> items = new Dictionary<string, StoreItem>
    {
        // The reward for sharing the game.
        { "sharePrice", new StoreItem(5, TypeMoney.Diamond) },
    };

    public static StoreItem GetByNameKey(string nameKey)
    {
        return items[nameKey];
    }
}
