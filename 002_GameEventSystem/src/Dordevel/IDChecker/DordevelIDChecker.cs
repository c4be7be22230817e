// SKELETON: to be written
using System;

namespace Dordevel.IDChecker
{
    public static class DordevelIDChecker
    {
        public static string GetTokenByType(TokenType type) { throw new System.NotImplementedException(); }
    }
}
