using System;

namespace Dordevel.IDChecker
{
    /// <summary>The ads networks' tokens, from settings: GAME_UNITY_ADS_TOKEN (none by default, so no ad is ready).</summary>
    public static class DordevelIDChecker
    {
        public static string GetTokenByType(TokenType type)
        {
            switch (type)
            {
                case TokenType.Unity:
                    return Environment.GetEnvironmentVariable("GAME_UNITY_ADS_TOKEN") ?? string.Empty;
                default:
                    return string.Empty;
            }
        }
    }
}
