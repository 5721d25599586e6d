using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AvatarOnslaught;
using LGSE.Scoreboard;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Xunit;

namespace Tests
{
    public class ScoresTests
    {
        /// <summary>
        /// Session steps whole frames, so times in seconds are turned into frame counts at this
        /// rate.
        /// </summary>
        const int FramesPerSecond = 60;

        [Fact]
        public void TheScoreboardShowsTheTablesAndBReturns()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                session.Press(Buttons.DPadDown);
                session.Press(Buttons.A);

                Assert.Equal(menu.Scoreboard, Main.CurrentMenu);
                string screen = session.Screen;
                Assert.Contains("SnowChampion", screen);
                Assert.Contains("120312", screen);
                // Order on the screen text follows the table's order, so the higher score must be
                // drawn before 87125.
                Assert.True(screen.IndexOf("120312") < screen.IndexOf("87125"));
                Assert.Contains(Main.Live.PersonalBest.GamerTag, screen);

                session.Press(Buttons.B);
                Assert.Equal(menu.Main, Main.CurrentMenu);
            }
        }

        [Fact]
        public void EnteringTheScoreboardSavesTheTablesAndTheNextDeviceSelectionLoadsThem()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // A score placed in the network list before the scoreboard opens is merged in when
                // the scoreboard opens, landing second, below 120312.
                Main.Live.WorldsBestNetworkList.Add(new Score("FarAwayAce", 99000));
                session.Press(Buttons.DPadDown);
                session.Press(Buttons.A);

                // The file is under the title's folder inside the Session's storage root, where
                // StorageDevice.OpenContainer puts each container.
                Assert.True(File.Exists(Path.Combine(session.StorageRoot, "AvatarOnslaught", "Top100.xml")));
                Assert.Equal("FarAwayAce", Main.Live.WorldsBest[1].GamerTag);

                // Two Bs go from the scoreboard to the main menu and then to the Start screen,
                // which empties the table; the next Start loads it again from the saved file, so
                // the merged score shows up on the scoreboard once more.
                session.Press(Buttons.B);
                session.Press(Buttons.B);
                Assert.Empty(Main.Live.WorldsBest);
                session.Press(Buttons.Start);
                session.StepUntil(() => Main.GameState == GameState.Menu && Main.Fade.hasFadedIn);
                session.Press(Buttons.A);

                Assert.Contains("FarAwayAce", session.Screen);
            }
        }

        [Fact]
        public void AFileThatIsNoLeaderboardIsLoggedAndThePreloadedScoresAreUsed()
        {
            // The listener collects what the game writes through System.Diagnostics.Trace and is
            // removed once the menu is reached, before the asserts, so that later tests do not
            // write into this log.
            StringWriter log = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            using (Session session = new Session())
            {
                // The file is written before ToMainMenu, so the first device selection already
                // finds it.
                Directory.CreateDirectory(Path.Combine(session.StorageRoot, "AvatarOnslaught"));
                File.WriteAllText(Path.Combine(session.StorageRoot, "AvatarOnslaught", "Top100.xml"), "<NotALeaderboard/>");
                session.ToMainMenu();

                Trace.Listeners.Remove(listener);
                Assert.Contains("Error loading Leaderboard files", log.ToString());
                Assert.Equal("SnowChampion", Main.Live.WorldsBest[0].GamerTag);
            }
        }

        [Fact]
        public void MergingKeepsOneRowPerGamertagWithTheHigherPointsHighestFirstAtMostAHundred()
        {
            Main.Live = new Live(null, NetworkSessionType.PlayerMatch);
            // WorldsBest starts with 120 rows, Gamer0 to Gamer119, each worth its own index.
            // Gamer5 rises from 5 to 5000, Gamer119 keeps its 119 because the received 1 is lower,
            // and Newcomer joins with 4000, so the top three become Gamer5, Newcomer and Gamer119
            // and the list is cut to 100.
            for (int i = 0; i < 120; i++)
            {
                Main.Live.WorldsBest.Add(new Score("Gamer" + i, i));
            }
            Main.Live.WorldsBestNetworkList.Add(new Score("Gamer5", 5000));
            Main.Live.WorldsBestNetworkList.Add(new Score("Gamer119", 1));
            Main.Live.WorldsBestNetworkList.Add(new Score("Newcomer", 4000));
            TopScoreManager manager = new TopScoreManager();

            // Merging the same list twice must not add rows, so Gamer5 still appears only once.
            manager.AddNetworkScores();
            manager.AddNetworkScores();

            List<Score> best = Main.Live.WorldsBest;
            Assert.Equal(100, best.Count);
            Assert.Equal(new[] { "Gamer5", "Newcomer", "Gamer119" }, best.Take(3).Select(x => x.GamerTag));
            Assert.Equal(5000, best[0].Points);
            Assert.Single(best, x => x.GamerTag == "Gamer5");
        }

        [Fact]
        public void TwoConsolesInOneProcessShareTheirScores()
        {
            // No Session resets the statics here, so the test sets a full licence and a fresh
            // network session itself and puts trial mode back at the end.
            Guide.SetTrialModeForTest(false);
            NetworkSession.ResetForTest();
            Live first = new Live(null, NetworkSessionType.PlayerMatch);
            Live second = new Live(null, NetworkSessionType.PlayerMatch);
            first.WorldsBest.Add(new Score("FirstConsole", 700));
            second.WorldsBest.Add(new Score("SecondConsole", 800));

            first.SearchForSession();
            second.SearchForSession();
            GameTime frame = new GameTime();
            for (int i = 0; i < 3; i++)
            {
                first.Update(frame);
                second.Update(frame);
            }

            Assert.Contains(second.WorldsBestNetworkList, x => x.GamerTag == "FirstConsole" && x.Points == 700);
            Assert.Contains(first.WorldsBestNetworkList, x => x.GamerTag == "SecondConsole" && x.Points == 800);
            Guide.SetTrialModeForTest(true);
        }

        [Fact]
        public void MainSearchesForASessionEveryFifteenSecondsOnlyWithAFullLicence()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // In trial mode no session is made, even after 16 seconds.
                session.Step(16 * FramesPerSecond);
                Assert.Null(Main.Live.NetworkSession);

                // With a full licence there is still no session 14 seconds later but there is one
                // 2 seconds after that, which fits a search every 15 seconds.
                Guide.SetTrialModeForTest(false);
                session.Step(14 * FramesPerSecond);
                Assert.Null(Main.Live.NetworkSession);
                session.Step(2 * FramesPerSecond);
                Assert.NotNull(Main.Live.NetworkSession);
            }
        }
    }
}
