// SKELETON: to be written
using System;

namespace Dordevel
{
    public static class DordevelLocator
    {
        public static IDordevelPlugin getPlugin() { throw new System.NotImplementedException(); }
    }
}
