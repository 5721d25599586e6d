/*
 * Checks how the game starts: a fresh Session reaches the Start screen with the menu song playing
 * and the loading picture drawn first, and Fade changes Main.GameState only once its fade out has
 * run its full length.
 */
using System;
using AvatarOnslaught;
using Microsoft.Xna.Framework;
using Xunit;

namespace Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartsAsProgramDoesAndReachesTheStartScreen()
        {
            using (Session session = new Session())
            {
                session.ToStartScreen();
                session.Step();

                Assert.True(session.Printed("audio: play Menu"));
                Assert.StartsWith("Menu/Loading | \"PRESS START\"", session.Screen);
            }
        }

        [Fact]
        public void FadeSwitchesTheStateOnlyOnceTheScreenIsFullyBlack()
        {
            Main.GameState = GameState.Start;
            Fade fade = new Fade();
            fade.FadeTo(GameState.Menu, 0.5f);
            TimeSpan total = TimeSpan.Zero;
            TimeSpan step = TimeSpan.FromSeconds(1.0 / 60);
            for (int frame = 0; frame < 40; frame++)
            {
                total += step;
                fade.Update(new GameTime(total, step));
                // At a sixtieth of a second per step, the 0.5 second fade reaches its full length
                // on the 30th update, frame index 29, so frames 0 to 28 must still show Start.
                // After 40 frames the state has switched, but hasFadedIn is still false.
                if (frame < 29)
                {
                    Assert.Equal(GameState.Start, Main.GameState);
                }
            }
            Assert.Equal(GameState.Menu, Main.GameState);
            Assert.False(fade.hasFadedIn);
        }
    }
}
