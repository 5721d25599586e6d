// Stand-in only (no XNA 3.1 counterpart): player One's gamepad read from the terminal's
// keyboard. A terminal sends no key releases, so each key holds its input for a short time and
// holding a key down repeats it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Reads keys on a background thread when standard input is a terminal and turns the keys
    /// pressed lately into a pad state: Enter Start, a/b/x/y A/B/X/Y, Escape Back, Up/Down
    /// arrows DPad Up/Down, Left/Right arrows left thumbstick X -1/+1, Space right trigger 1.
    /// Ctrl+C still ends the program (the terminal keeps sending it as a signal).
    /// </summary>
    internal static class ConsoleKeyboard
    {
        /// <summary>
        /// How long one key press holds its input.
        /// </summary>
        static readonly TimeSpan HoldTime = TimeSpan.FromSeconds(0.15);

        static readonly object sync = new object();
        static readonly Dictionary<ConsoleKey, TimeSpan> heldUntil = new Dictionary<ConsoleKey, TimeSpan>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static bool started;

        /// <summary>
        /// The pad state of the keys held now; a connected pad with nothing pressed when standard
        /// input is not a terminal.
        /// </summary>
        public static GamePadState GetState()
        {
            List<ConsoleKey> keys = new List<ConsoleKey>();
            lock (sync)
            {
                if (!started)
                {
                    started = true;
                    if (!Console.IsInputRedirected)
                    {
                        Thread reader = new Thread(ReadKeys);
                        reader.Name = "Keyboard_Reader";
                        reader.IsBackground = true;
                        reader.Start();
                    }
                }

                TimeSpan now = clock.Elapsed;
                foreach (KeyValuePair<ConsoleKey, TimeSpan> held in heldUntil)
                {
                    if (held.Value > now)
                    {
                        keys.Add(held.Key);
                    }
                }
            }

            List<Buttons> buttons = new List<Buttons>();
            Vector2 leftThumbStick = Vector2.Zero;
            float rightTrigger = 0f;
            foreach (ConsoleKey key in keys)
            {
                switch (key)
                {
                    case ConsoleKey.Enter:
                        buttons.Add(Buttons.Start);
                        break;
                    case ConsoleKey.A:
                        buttons.Add(Buttons.A);
                        break;
                    case ConsoleKey.B:
                        buttons.Add(Buttons.B);
                        break;
                    case ConsoleKey.X:
                        buttons.Add(Buttons.X);
                        break;
                    case ConsoleKey.Y:
                        buttons.Add(Buttons.Y);
                        break;
                    case ConsoleKey.Escape:
                        buttons.Add(Buttons.Back);
                        break;
                    case ConsoleKey.UpArrow:
                        buttons.Add(Buttons.DPadUp);
                        break;
                    case ConsoleKey.DownArrow:
                        buttons.Add(Buttons.DPadDown);
                        break;
                    case ConsoleKey.LeftArrow:
                        leftThumbStick.X = -1f;
                        break;
                    case ConsoleKey.RightArrow:
                        leftThumbStick.X = 1f;
                        break;
                    case ConsoleKey.Spacebar:
                        rightTrigger = 1f;
                        break;
                }
            }
            return new GamePadState(leftThumbStick, Vector2.Zero, rightTrigger, buttons.ToArray());
        }

        static void ReadKeys()
        {
            while (true)
            {
                ConsoleKeyInfo key;
                try
                {
                    key = Console.ReadKey(true);
                }
                catch (InvalidOperationException)
                {
                    // Standard input stopped being a terminal: no more keys.
                    return;
                }
                lock (sync)
                {
                    heldUntil[key.Key] = clock.Elapsed + HoldTime;
                }
            }
        }
    }
}
