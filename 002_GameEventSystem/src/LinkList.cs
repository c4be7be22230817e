/*
 * Looks up the game's link for a link kind and store pair.
 */
using System.Collections.Generic;
using IDCheckerInternalDordevel.BundleData;

/// <summary>The game's links by kind and store.</summary>
public static class LinkList
{
    private static readonly Dictionary<(TypeLink, Platform), string> links = new Dictionary<(TypeLink, Platform), string>
    {
        { (TypeLink.ShareLink, Platform.GooglePlay), "https://share-link.example/app/android" },
        { (TypeLink.ShareLink, Platform.AppStore), "https://share-link.example/app/ios" },
    };

    public static string GetLink(TypeLink type, Platform platform)
    {
        // The indexer throws KeyNotFoundException for any pair missing from the table.
        return links[(type, platform)];
    }
}
