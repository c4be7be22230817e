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
            Environment.SetEnvironmentVariable("GAME_DOWNLOADS_DIR", Path.Combine(Folder, "Download"));
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Folder, "persistent"));
            Commands = new Commands(Output);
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
