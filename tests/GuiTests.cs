/*
 * Opens two popups through GUI commands on a started game, then checks the shared popup counter
 * and its change event as each popup opens and closes through its No button.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GuiTests : SceneTest
    {
        public GuiTests()
        {
            // Each test starts the whole game first, so the GUI object and its popups exist.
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
            // One event per change, in order: up one per open, down one per close, ending at the
            // starting count.
            Assert.Equal(new[] { before + 1, before + 2, before + 1, before }, counts);
            Assert.Null(Engine.Find("GUI/popups/NoInternetPopup"));
        }
    }
}
