using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Melsalio.Tests
{
    // Runs the game server stand-in (stubs/GameServer) and keeps what it prints.
    sealed class GameServerProcess : IDisposable
    {
        readonly Process process;
        readonly List<string> lines = new List<string>();

        public GameServerProcess(int port, int engine, string logFile = null, string password = "secret")
        {
            string args = "GameServer.exe --port " + port + " --password " + password + " --engine " + engine;
            if (logFile != null) args += " --log \"" + logFile + "\"";
            process = Process.Start(new ProcessStartInfo("mono", args)
            {
                WorkingDirectory = TestData.Folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // Lines arrive on a pool thread, so the list is locked here and in Lines; null Data
            // marks the end of the stream.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            WaitFor("LISTENING");
        }

        // Sends a line to the stand-in's standard input (join, quit, say, kill, ping, ...).
        public void Send(string line)
        {
            process.StandardInput.WriteLine(line);
            // Flushing makes the line reach the process at once.
            process.StandardInput.Flush();
        }

        public List<string> Lines(string start)
        {
            lock (lines) return lines.Where(l => l.StartsWith(start)).ToList();
        }

        public bool WaitFor(string start, int count = 1, int seconds = 15)
        {
            // Polls every 100 ms, seconds × 10 times, and returns false if count lines never
            // appear.
            for (int i = 0; i < seconds * 10; i++)
            {
                if (Lines(start).Count >= count) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.Dispose();
        }
    }
}
