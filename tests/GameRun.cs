// Test helper: starts the host in this process on a save folder of its own, sends typed
// commands and reads what they print. The engine stand-in is static, so tests run one at a time.
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class GameRun : IDisposable
    {
        readonly StringWriter output = new StringWriter();
        readonly TextWriter console = Console.Out;
        public readonly Session Session = new Session();
        public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

        /// <summary>Starts the program from scene 0 on a fresh save, or on a save with progress that setup writes.</summary>
        public GameRun(Action setup = null)
        {
            Console.SetOut(output);
            EngineHost.SaveFolder = SaveFolder;
            EngineHost.Reset();
            // The engine's random numbers start alike in every test, whatever ran before it.
            UnityEngine.Random.InitState(1);
            if (setup != null)
            {
                // A save with progress has had its first sign-in: its currency is not seeded again.
                PlayerPrefs.SetInt("isFirstTime", 2);
                setup();
            }
            Session.Start(SaveFolder);
        }

        /// <summary>Runs typed commands, one a line, and returns what they printed.</summary>
        public string Run(params string[] lines)
        {
            int start = output.GetStringBuilder().Length;
            foreach (string line in lines) Session.Run(line);
            return output.GetStringBuilder().ToString(start, output.GetStringBuilder().Length - start).Trim();
        }

        public string Show(string target) { return Session.Show(target); }
        public string Output { get { return output.ToString(); } }

        public void Dispose()
        {
            Console.SetOut(console);
            try { Directory.Delete(SaveFolder, true); } catch (IOException) { }
            // GameData's files land beside the save folder (its path has no separator).
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(SaveFolder), Path.GetFileName(SaveFolder) + "*")) File.Delete(file);
        }
    }
}
