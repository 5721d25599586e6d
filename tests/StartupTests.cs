using System;
using System.Text;
using AvatarOnslaught;
using LGSE.Helpers;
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
                if (frame < 29)
                {
                    Assert.Equal(GameState.Start, Main.GameState);
                }
            }
            Assert.Equal(GameState.Menu, Main.GameState);
            Assert.False(fade.hasFadedIn);
        }

        [Fact]
        public void FadeTimerClampsToExactlyZeroAndOne()
        {
            FadeTimer timer = new FadeTimer();
            TimeSpan step = TimeSpan.FromSeconds(0.7);
            GameTime gameTime = new GameTime(step, step);

            timer.TransitionPosition = 0.5f;
            timer.UpdateTransition(gameTime, TimeSpan.FromSeconds(1), 1);
            Assert.Equal(1f, timer.TransitionPosition);
            timer.UpdateTransition(gameTime, TimeSpan.FromSeconds(1), -1);
            timer.UpdateTransition(gameTime, TimeSpan.FromSeconds(1), -1);
            Assert.Equal(0f, timer.TransitionPosition);
        }

        [Fact]
        public void AppendWithoutGarbageWritesTheDecimalDigits()
        {
            StringBuilder text = new StringBuilder("x");
            text.AppendWithoutGarbage(0).Append(' ').AppendWithoutGarbage(120312).Append(' ')
                .AppendWithoutGarbage(-1).Append(' ').AppendWithoutGarbage(int.MinValue);
            Assert.Equal("x0 120312 -1 -2147483648", text.ToString());
        }
    }
}
