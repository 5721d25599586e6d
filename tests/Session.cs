using System;
using System.IO;
using System.Reflection;
using System.Threading;
using AvatarOnslaught;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Xunit;

// Main keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh Main as Program starts it, with the statics put back, stepped frame by frame and
    /// driven through the stand-in's gamepad.
    /// </summary>
    sealed class Session : IDisposable
    {
        public readonly Main Game;
        public readonly string StorageRoot;

        public Session()
        {
            Main.GameState = GameState.Loading;
            Main.CurrentMenu = menu.Main;
            Main.Fade = new Fade();
            Main.Input = new InputState();
            Main.isPaused = false;
            GameHelper.ControllingPlayer = null;
            GameHelper.Random = new Random(7);
            Settings.Music = true;
            Settings.Rumble = true;
            Settings.SFX = true;
            LevelUps.Ammo = 0;
            LevelUps.SnowballSpeed = 0;
            LevelUps.RateOfFire = 0;
            LevelUps.ReloadTime = 0;
            LevelUps.RunningSpeed = 0;
            Guide.SetTrialModeForTest(true);
            SignedInGamer.ResetForTest();
            NetworkSession.ResetForTest();
            StorageRoot = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            StorageDevice.RootForTest = StorageRoot;
            for (int i = 0; i < 4; i++)
            {
                GamePad.SetState((PlayerIndex)i, new GamePadState());
            }
            StandInLog.Clear();

            Game = new Main();
        }

        public string Screen
        {
            get { return StandInLog.LastScreen; }
        }

        public void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Steps until the condition holds; the loading thread runs in real time, so each frame
        /// waits a little.
        /// </summary>
        public void StepUntil(Func<bool> condition, int maxFrames = 2000)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                Game.RunOneFrame();
                if (Main.GameState == GameState.Loading)
                {
                    Thread.Sleep(20);
                }
            }
            Assert.True(condition(), "condition not reached; screen: " + Screen);
        }

        public void Hold(GamePadState state, int frames, PlayerIndex player = PlayerIndex.One)
        {
            GamePad.SetState(player, state);
            Step(frames);
            GamePad.SetState(player, new GamePadState());
        }

        /// <summary>
        /// Presses and releases a button, a frame each.
        /// </summary>
        public void Press(Buttons button, PlayerIndex player = PlayerIndex.One)
        {
            Hold(new GamePadState(Vector2.Zero, Vector2.Zero, 0f, button), 1, player);
            Step();
        }

        public void ToStartScreen()
        {
            StepUntil(() => Main.GameState == GameState.Start);
        }

        /// <summary>
        /// Start on the Start screen, then steps until the main menu is faded in.
        /// </summary>
        public void ToMainMenu()
        {
            ToStartScreen();
            Press(Buttons.Start);
            StepUntil(() => Main.GameState == GameState.Menu && Main.Fade.hasFadedIn);
        }

        /// <summary>
        /// Play on the main menu, then steps until the game is faded in.
        /// </summary>
        public void ToGameplay()
        {
            ToMainMenu();
            Press(Buttons.A);
            StepUntil(() => Main.GameState == GameState.Gameplay && Main.Fade.hasFadedIn);
        }

        public bool Printed(string line)
        {
            return StandInLog.Lines.Contains(line);
        }

        /// <summary>
        /// A private field of the game's own objects, for state the screen does not show.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public void Dispose()
        {
            Game.Dispose();
            StorageDevice.RootForTest = null;
            if (Directory.Exists(StorageRoot))
            {
                Directory.Delete(StorageRoot, true);
            }
        }
    }
}
