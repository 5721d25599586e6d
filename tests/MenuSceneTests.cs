/*
 * Drives a fresh game from the Start screen into the main menu and checks what the first presses
 * there do: which pad takes control, when the score tables are loaded or cleared, how the menu
 * selection moves and wraps, and what signing out or pressing Start on a pad with no profile leads
 * to. Each test builds its own Session, whose constructor puts back the statics Main shares, and
 * disposes it so that its storage folder is removed.
 */
using System;
using AvatarOnslaught;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tests
{
    public class MenuSceneTests
    {
        [Fact]
        public void StartPicksControllerOneLoadsTheTablesAndFadesToTheMenu()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();

                // ToMainMenu presses Start on pad One, so pad One becomes the controlling player,
                // and the storage device selection that follows loads the world table with
                // SnowChampion's 120312 on top.
                Assert.Equal(PlayerIndex.One, GameHelper.ControllingPlayer);
                Assert.Equal("SnowChampion", Main.Live.WorldsBest[0].GamerTag);
                Assert.Equal(120312, Main.Live.WorldsBest[0].Points);
                // Each row must have at least the points of the row after it, so the table runs
                // highest first; equal points are allowed.
                for (int i = 1; i < Main.Live.WorldsBest.Count; i++)
                {
                    Assert.True(Main.Live.WorldsBest[i - 1].Points >= Main.Live.WorldsBest[i].Points);
                }
                // The personal best carries this machine's account name, as Environment.UserName
                // reports it.
                Assert.Equal(Environment.UserName, Main.Live.PersonalBest.GamerTag);
                Assert.True(session.Printed("guide: storage device"));
                // On the screen text the selected entry is the one whose quoted label is followed
                // by #FFFFFF, so the menu must open on Play.
                Assert.Contains("\"Play\"#FFFFFF", session.Screen);
            }
        }

        [Fact]
        public void UpAndDownMoveTheSelectionAndWrapAtBothEnds()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                foreach (string item in new[] { "Play", "Scoreboard", "Purchase", "Options", "Help", "Games", "Credits", "Exit" })
                {
                    Assert.Contains("\"" + item + "\"", session.Screen);
                }

                // Up from the first entry wraps to the last one, Exit, and Play then carries
                // #7F0000, the mark an entry has when it is not selected.
                session.Press(Buttons.DPadUp);
                Assert.Contains("\"Exit\"#FFFFFF", session.Screen);
                Assert.Contains("\"Play\"#7F0000", session.Screen);

                // Down from Exit wraps back to Play, and a second Down moves one row on to
                // Scoreboard.
                session.Press(Buttons.DPadDown);
                Assert.Contains("\"Play\"#FFFFFF", session.Screen);
                session.Press(Buttons.DPadDown);
                Assert.Contains("\"Scoreboard\"#FFFFFF", session.Screen);
            }
        }

        [Fact]
        public void BClearsTheTablesAndPlayerAndStartLoadsThemAgain()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // B on the main menu goes back to the Start state, drops the controlling player
                // and empties the world table.
                session.Press(Buttons.B);

                Assert.Equal(GameState.Start, Main.GameState);
                Assert.Null(GameHelper.ControllingPlayer);
                Assert.Empty(Main.Live.WorldsBest);

                // Start loads the tables again; StepUntil keeps stepping because the load runs on
                // its own thread in real time.
                session.Press(Buttons.Start);
                session.StepUntil(() => Main.GameState == GameState.Menu);
                Assert.Equal(PlayerIndex.One, GameHelper.ControllingPlayer);
                Assert.Equal("SnowChampion", Main.Live.WorldsBest[0].GamerTag);
            }
        }

        [Fact]
        public void BDuringTheFadeIntoPlayIsIgnored()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // A starts the fade into play and B follows two frames later, while that fade is
                // still running; pad One must still be in control once play has faded in.
                session.Press(Buttons.A);
                session.Press(Buttons.B);
                session.StepUntil(() => Main.GameState == GameState.Gameplay && Main.Fade.hasFadedIn);

                Assert.Equal(PlayerIndex.One, GameHelper.ControllingPlayer);
            }
        }

        [Fact]
        public void SigningOutReturnsToTheStartScreen()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // One frame is enough for the game to notice that pad One's profile has gone and
                // to fall back to the Start screen.
                SignedInGamer.SignOutForTest(PlayerIndex.One);
                session.Step();

                Assert.Equal(GameState.Start, Main.GameState);
                Assert.Null(GameHelper.ControllingPlayer);
            }
        }

        [Fact]
        public void ExitOnTheMainMenuEndsTheProgram()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // Up wraps to Exit, the last entry, and A chooses it.
                session.Press(Buttons.DPadUp);
                session.Press(Buttons.A);

                Assert.True(session.Game.ExitRequested);
            }
        }

        [Fact]
        public void APadWithNoProfileShowsTheSignInAndSelectsNothing()
        {
            using (Session session = new Session())
            {
                session.ToStartScreen();
                // Pad Two has no signed-in profile, so Start on it only brings up the sign-in
                // guide; the 90 further frames show that no controller gets chosen later either.
                session.Press(Buttons.Start, PlayerIndex.Two);
                session.Step(90);

                Assert.True(session.Printed("guide: sign-in"));
                Assert.Null(GameHelper.ControllingPlayer);
                Assert.Equal(GameState.Start, Main.GameState);
            }
        }
    }
}
