using System.Collections.Generic;
using System.Linq;
using Leaderboards;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GuiTests : SceneTest
    {
        public GuiTests()
        {
            LeaderboardStandIn.Reset();
            StartGame();
        }

        [Fact]
        public void PopupsCountWhileOpenAndCloseWithTheirNoButton()
        {
            int before = BasePopup.GetCountPopups;
            List<int> counts = new List<int>();
            BasePopup.NumberOfPopupsChangedEvent += counts.Add;

            Run("call GUI OpenNoInternetPopup", "call GUI OpenNoDiamondsPopup");
            Assert.Equal(before + 2, BasePopup.GetCountPopups);
            Assert.Contains("Not enough diamonds.", Run("show GUI/popups/NoDiamondsPopup"));

            Run("call GUI/popups/NoInternetPopup PressNo", "call GUI/popups/NoDiamondsPopup PressNo");
            Assert.Equal(new[] { before + 1, before + 2, before + 1, before }, counts);
            Assert.Null(Engine.Find("GUI/popups/NoInternetPopup"));
        }

        [Fact]
        public void LeaderboardRanksThePlayerByReportedScore()
        {
            LeaderboardStandIn.AddScore("season1", "rival-a", 500);
            LeaderboardStandIn.AddScore("season1", "rival-b", 100);
            LeaderboardsManager manager = new LeaderboardsManager();
            LeaderboardData before = new LeaderboardData(1);
            bool loaded = false;
            manager.OnLoadedPlayerScoreEvent += () => loaded = true;
            manager.LoadPlayerScore("season1", before);
            Assert.True(loaded);
            Assert.Equal(-1, before.GetCurrentPlayerScores().Rank);

            LeaderboardData data = new LeaderboardData(1);
            manager.UpdateLeaderboard("season1", 300);
            manager.LoadPlayersScoreAndProfile("season1", data);
            Assert.False(data.GetLoadingStatus());
            manager.LoadPlayerScoreAndProfile("season1", data);

            Assert.True(data.GetLoadingStatus());
            Assert.Equal(new[] { "rival-a", Social.localUser.id, "rival-b" }, data.GetPlayersScores().Select(item => item.ProfileID));
            LeaderboardItem player = data.GetCurrentPlayerScores();
            Assert.True(player.IsCurrentPlayer);
            Assert.Equal(2, player.Rank);
            Assert.Equal(300, player.Score);
        }
    }
}
