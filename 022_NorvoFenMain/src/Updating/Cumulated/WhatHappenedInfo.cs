/*
 * Collects log lines and a stopwatch duration for one update run. LogAll wraps the lines between
 * separator rows, substitutes a placeholder when nothing was recorded, writes the block to the log
 * and returns it. The reported duration is zero unless Start was called.
 */
using System;
using System.Diagnostics;
using System.Text;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Updating.Cumulated
{
	internal sealed class WhatHappenedUpdateInfo
	{
        private readonly StringBuilder _lines = new StringBuilder();
        private readonly Stopwatch _sw = new Stopwatch();

        public string DidWhat => _lines.ToString();

        public void Start()
        {
            _sw.Start();
        }

        public void Stop()
        {
            _sw.Stop();
        }

        /// <summary>
        /// Reading this while the stopwatch runs gives the time so far. Calling Start after Stop
        /// adds to the earlier time.
        /// </summary>
        public TimeSpan Duration => _sw.Elapsed;

        public void AddLine(string line)
        {
            _lines.AppendLine(line);
        }
    }

    internal static class WhatHappenedUpdateInfoExtensions
    {
        public static string LogAll(this WhatHappenedUpdateInfo info)
        {
            string s = info.DidWhat;
            // A run that recorded no lines, or only whitespace, logs the placeholder instead of an
            // empty block.
            if (string.IsNullOrWhiteSpace(s))
                s = "(NICHTS)";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("-------------------------");
            sb.AppendLine($"Kumulierte Updateprüfung ist beendet, Dauer „{info.Duration:g}“. Folgendes wurde dabei gemacht:");
            sb.AppendLine(s);
            sb.AppendLine("-------------------------");
            LogAndTraceHelper.LogInfo(sb.ToString());
            return sb.ToString();
        }
    }
}
