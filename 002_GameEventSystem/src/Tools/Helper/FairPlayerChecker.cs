// SKELETON: to be written
using System;

namespace Tools.Helper
{
    public static class FairPlayerChecker
    {
        public static bool IsPlayerFair() { throw new System.NotImplementedException(); }
    }
}
