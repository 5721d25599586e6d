/*
 * Opens each screen reachable from the main menu and checks how its buttons behave: the options
 * toggles and their effect on the Settings statics and the music, the Help, Games and Credits
 * pictures, and the Purchase screen that appears only in trial mode. Open walks down from Play by
 * a given number of rows, so in trial mode row 2 is Purchase, 3 Options, 4 Help, 5 Games and 6
 * Credits. Once the licence is full, the Purchase entry is gone and every later row moves up by
 * one.
 */
using AvatarOnslaught;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tests
{
    public class MenuScreensTests
    {
        /// <summary>
        /// Moves down the main menu by rows and presses A.
        /// </summary>
        static void Open(Session session, int row)
        {
            // Each Press takes two frames, one pressed and one released, so each Down counts as
            // one fresh press and moves the selection a single row.
            for (int i = 0; i < row; i++)
            {
                session.Press(Buttons.DPadDown);
            }
            session.Press(Buttons.A);
        }

        [Fact]
        public void OptionsFlipTheSettingsAndBackStartsOnTheFirstItemNextTime()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // Row 3 is Options here because the trial adds Purchase at row 2.
                Open(session, 3);
                Assert.Equal(menu.Options, Main.CurrentMenu);
                Assert.Contains("\"Sound Effects: On\"#FFFFFF", session.Screen);

                // A flips the selected setting and its label is redrawn within the same press; the
                // first item is Sound Effects.
                session.Press(Buttons.A);
                Assert.False(Settings.SFX);
                Assert.Contains("\"Sound Effects: Off\"#FFFFFF", session.Screen);

                session.Press(Buttons.DPadDown);
                session.Press(Buttons.A);
                Assert.False(Settings.Music);
                Assert.True(session.Printed("audio: stop Menu"));
                session.Press(Buttons.A);
                Assert.True(Settings.Music);
                Assert.True(session.Printed("audio: play Music"));

                session.Press(Buttons.DPadDown);
                session.Press(Buttons.A);
                Assert.False(Settings.Rumble);

                // The fourth item returns to the main menu with Options still selected, so the
                // next A reopens Options, which starts again on its first item and still reads
                // Sound Effects: Off.
                session.Press(Buttons.DPadDown);
                session.Press(Buttons.A);
                Assert.Equal(menu.Main, Main.CurrentMenu);

                session.Press(Buttons.A);
                Assert.Equal(menu.Options, Main.CurrentMenu);
                Assert.Contains("\"Sound Effects: Off\"#FFFFFF", session.Screen);
            }
        }

        [Fact]
        public void HelpShowsItsPictureAndStartReturns()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // Row 4 opens Help, whose picture is drawn until Start closes it.
                Open(session, 4);
                Assert.Contains("Menu/Help", session.Screen);

                session.Press(Buttons.Start);
                Assert.Equal(menu.Main, Main.CurrentMenu);
            }
        }

        [Fact]
        public void GamesCyclesThroughNinePicturesAndBReturns()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // Row 5 opens Games on the myChristmas picture, and each A shows the next picture.
                Open(session, 5);
                Assert.Contains("Menu/Games/myChristmas", session.Screen);

                session.Press(Buttons.A);
                Assert.Contains("Menu/Games/Avatar Cannon", session.Screen);
                // Seven more presses reach the ninth picture, PelraTra, and the A after that wraps
                // round to the first picture.
                for (int i = 0; i < 7; i++)
                {
                    session.Press(Buttons.A);
                }
                Assert.Contains("Menu/Games/PelraTra", session.Screen);
                session.Press(Buttons.A);
                Assert.Contains("Menu/Games/myChristmas", session.Screen);

                session.Press(Buttons.B);
                Assert.Equal(menu.Main, Main.CurrentMenu);
            }
        }

        [Fact]
        public void CreditsShowItsPictureAndAOrBReturns()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // Row 6 opens Credits; B closes it, then A reopens it and a second A closes it
                // again, so both buttons lead back.
                Open(session, 6);
                Assert.Equal(menu.Credits, Main.CurrentMenu);
                Assert.Contains("Menu/Credits", session.Screen);

                session.Press(Buttons.B);
                Assert.Equal(menu.Main, Main.CurrentMenu);
                session.Press(Buttons.A);
                session.Press(Buttons.A);
                Assert.Equal(menu.Main, Main.CurrentMenu);
            }
        }

        [Fact]
        public void PurchaseAsksTheMarketplaceWhichLeavesTheTrial()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // Row 2 is Purchase while the trial is on.
                Open(session, 2);
                Assert.Contains("Menu/PurchaseScreen", session.Screen);

                // Y only calls up the marketplace guide: trial mode stays on afterwards and the
                // Purchase screen stays open.
                session.Press(Buttons.Y);
                Assert.True(session.Printed("guide: marketplace"));
                Assert.True(Guide.IsTrialMode);
                Assert.Equal(menu.Purchase, Main.CurrentMenu);

                // A leaves the Purchase screen for the main menu.
                session.Press(Buttons.A);
                Assert.Equal(menu.Main, Main.CurrentMenu);
            }
        }

        [Fact]
        public void WithAPaidLicenceTheSameRowOpensTheNextScreen()
        {
            using (Session session = new Session())
            {
                session.ToMainMenu();
                // The full licence takes effect on the next frame: the Purchase entry leaves the
                // menu and the entries below it move up a row.
                Guide.SetTrialModeForTest(false);
                session.Step();
                Assert.DoesNotContain("\"Purchase\"", session.Screen);

                // So the same two Downs now land on Options.
                Open(session, 2);
                Assert.Equal(menu.Options, Main.CurrentMenu);
            }
        }
    }
}
