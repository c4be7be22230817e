using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A fresh scene per test with its own folders, driven by the start's commands.</summary>
    public abstract class SceneTest : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "GameSystemsTests", Guid.NewGuid().ToString("N"));
        protected readonly StringWriter Output = new StringWriter();
        protected readonly Commands Commands;

        protected SceneTest()
        {
            Engine.Reset();
            BasePopup.ResetStatics();
            LeaderboardStandIn.Reset();
            Environment.SetEnvironmentVariable("GAME_DOWNLOADS_DIR", Path.Combine(Folder, "Download"));
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Folder, "persistent"));
            foreach (string setting in new[] { "GAME_TIME_SOURCE", "GAME_SEASONS", "GAME_SEASONS_BUGSWORLD", "GAME_SEASONS_SPIDERENEMY" })
            {
                Environment.SetEnvironmentVariable(setting, null);
            }
            Commands = new Commands(Output);
        }

        /// <summary>Starts the whole game as the start does: the scene, then one frame.</summary>
        protected void StartGame()
        {
            Scene.Build(Output);
            Commands.Frame();
        }

        /// <summary>Closes the game and starts it again on the same folders.</summary>
        protected void Restart()
        {
            Engine.Reset();
            BasePopup.ResetStatics();
            StartGame();
        }

        /// <summary>Writes a file into the test's folder and returns its file:// link.</summary>
        protected string WriteFile(string name, string text)
        {
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return new Uri(path).AbsoluteUri;
        }

        /// <summary>Fixes the game's "now" (Unix seconds) for the next start, through the time source setting.</summary>
        protected void SetNow(double seconds)
        {
            Environment.SetEnvironmentVariable("GAME_TIME_SOURCE", WriteFile("now.txt", seconds.ToString("R")));
        }

        /// <summary>Runs the commands and returns what they printed.</summary>
        protected string Run(params string[] lines)
        {
            Output.GetStringBuilder().Clear();
            foreach (string line in lines)
            {
                Commands.Execute(line);
            }
            Assert.Equal(0, Commands.Failures);
            return Output.ToString();
        }

        public void Dispose()
        {
            Engine.Reset();
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}
