// SKELETON: to be written
using System;
using IDCheckerInternalDordevel.BundleData;

public static class LinkList
{
    public static string GetLink(TypeLink type, Platform platform) { throw new System.NotImplementedException(); }
}
