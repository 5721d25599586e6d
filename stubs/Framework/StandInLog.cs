// Stand-in only (no XNA 3.1 counterpart): the record of every line the XNA stand-in prints
// to standard output ("screen: ...", "audio: ...", "guide: ..."), kept for tests.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Prints the stand-in's lines to standard output and keeps them.
    /// </summary>
    internal static class StandInLog
    {
        const string ScreenPrefix = "screen: ";

        static readonly object sync = new object();
        static readonly List<string> lines = new List<string>();
        static string lastScreen;

        /// <summary>
        /// Every line printed since the start or the last Clear.
        /// </summary>
        public static List<string> Lines
        {
            get { return lines; }
        }

        /// <summary>
        /// The text after "screen: " of the last printed frame, or null if none was printed
        /// since the start or the last Clear.
        /// </summary>
        public static string LastScreen
        {
            get { return lastScreen; }
        }

        /// <summary>
        /// Prints the line to standard output and records it.
        /// </summary>
        public static void Write(string line)
        {
            lock (sync)
            {
                Console.WriteLine(line);
                lines.Add(line);
                if (line.StartsWith(ScreenPrefix, StringComparison.Ordinal))
                {
                    lastScreen = line.Substring(ScreenPrefix.Length);
                }
            }
        }

        /// <summary>
        /// Forgets every recorded line and the last screen, so the next frame is printed again.
        /// </summary>
        public static void Clear()
        {
            lock (sync)
            {
                lines.Clear();
                lastScreen = null;
            }
        }
    }
}
