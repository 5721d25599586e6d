/*
 * Plays the wave game through Session and uses reflection on the game's private fields to place
 * enemies, set lives and score, and read what the screen does not show. Play collects the gameplay
 * object, its player, its wave manager and the enemy list once play has faded in. The tests then
 * move enemies, hold gamepad states for a number of frames and check the HUD text, the sounds, the
 * level-up menu, game over and the end of the trial. Each test starts a new Session, so any
 * LevelUps and Settings values it changes are put back for the next test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AvatarOnslaught;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Tests
{
    public class WaveGameTests
    {
        /// <summary>
        /// Hold and Step count frames, so each duration is its seconds times this rate.
        /// </summary>
        const int FramesPerSecond = 60;

        /// <summary>
        /// Sticks centred and one trigger value at 1; holding this state throws snowballs.
        /// </summary>
        static readonly GamePadState Throw = new GamePadState(Vector2.Zero, Vector2.Zero, 1f);

        /// <summary>
        /// The game's own objects behind Main: the play screen, its player and its waves.
        /// </summary>
        sealed class Play
        {
            public readonly Gameplay Gameplay;
            public readonly Player Player;
            public readonly WaveManager Waves;
            public readonly List<Enemy> Enemies;

            public Play(Session session)
            {
                // The strings must match the game's field names exactly; if a field is renamed,
                // GetField finds nothing and building Play throws.
                Gameplay = Session.Field<Gameplay>(session.Game, "gameplay");
                Player = Session.Field<Player>(Gameplay, "player");
                Waves = Session.Field<WaveManager>(Gameplay, "waveManager");
                Enemies = Session.Field<List<Enemy>>(Waves, "enemies");
            }

            /// <summary>
            /// Sends every enemy but the first back to the far end of the field.
            /// </summary>
            public void KeepOnlyFirstEnemyNear(Vector3 position)
            {
                // The loop moves the first enemy away as well; the last line then puts it where it
                // is wanted, which needs at least one enemy in the list.
                for (int i = 0; i < Enemies.Count; i++)
                {
                    Enemies[i].Position = new Vector3(0f, 0f, -300f);
                }
                Enemies[0].Position = position;
            }
        }

        [Fact]
        public void PlayFadesInOnWaveOneWithTheHud()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();

                // The HUD opens on wave 1 with multiplier x1, three lives shown as x3, a full
                // cartridge of 10 and a score of 0.
                foreach (string item in new[] { "\"Wave 1\"", "\"x1\"", "\"x3\"", "\"10/10\"", "\"0\"", "\"Remaining Time in Trial:\"", "GUI/Life" })
                {
                    Assert.Contains(item, session.Screen);
                }
            }
        }

        [Fact]
        public void ThePlayerStrafesWithinTheFieldThrowsAndReloads()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                Play play = new Play(session);

                // Five seconds of full stick to the right and then five to the left; the two
                // ranges put the final X about 8.6 units left of where the right move ended.
                session.Hold(new GamePadState(new Vector2(1f, 0f), Vector2.Zero, 0f), 5 * FramesPerSecond);
                Assert.InRange(play.Player.Position.X, 5.0f, 5.3f);
                session.Hold(new GamePadState(new Vector2(-1f, 0f), Vector2.Zero, 0f), 5 * FramesPerSecond);
                Assert.InRange(play.Player.Position.X, -3.6f, -3.3f);

                // One held frame and one released frame make a single throw, which costs one
                // round.
                session.Hold(Throw, 1);
                session.Step();
                Assert.Contains("\"9/10\"", session.Screen);

                // B starts a reload by hand, and the cartridge must be full again within 2.3
                // seconds plus one frame.
                session.Press(Buttons.B);
                Assert.True(play.Player.reloading);
                Assert.Contains("\"Reloading\"", session.Screen);
                session.Step((int)(2.3f * FramesPerSecond) + 1);
                Assert.False(play.Player.reloading);
                Assert.Contains("\"10/10\"", session.Screen);
            }
        }

        [Fact]
        public void EnemiesNearTheLineAreKnockedDownForPointsOrCostALife()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                Play play = new Play(session);
                SoundEffectInstance heartbeat = Session.Field<SoundEffectInstance>(play.Gameplay, "heartbeat");
                Line line = Session.Field<Line>(play.Gameplay, "line");

                // The first enemy stands 0.15 to the right of the player at Z -14, and every other
                // enemy is moved far off; at that distance the warning line and the heartbeat stay
                // silent.
                play.KeepOnlyFirstEnemyNear(new Vector3(play.Player.Position.X + 0.15f, 0f, -14f));
                session.Step();
                Assert.Equal(0f, line.alpha);
                Assert.Equal(0f, heartbeat.Volume);
                // Half a second passes before the throw, and StepUntil then allows two seconds for
                // the snowball to knock the enemy down.
                session.Step(FramesPerSecond / 2);
                session.Hold(Throw, 1);
                session.StepUntil(() => play.Enemies[0].isKnockedDown, 2 * FramesPerSecond);
                session.Step();

                // One knock-down is worth 100 points and raises the multiplier from 1 to 2.
                Assert.Equal(100, play.Player.Score);
                Assert.Equal(2, play.Player.Multiplier);
                Assert.Contains("\"100\"", session.Screen);
                Assert.Contains("\"x2\"", session.Screen);

                // A second enemy 2 units short of LineZ lifts the line above 0.3 alpha and the
                // heartbeat to full volume; left there, it costs a life, and the lives count then
                // carries #8B0000 next to the life icon.
                play.Enemies[1].Position = new Vector3(-2f, 0f, WaveManager.LineZ - 2f);
                session.Step();
                Assert.True(line.alpha > 0.3f);
                Assert.Equal(1f, heartbeat.Volume);

                session.StepUntil(() => play.Player.Lives == 2, 2 * FramesPerSecond);
                session.Step();
                Assert.Contains("\"x2\"#8B0000 | GUI/Life", session.Screen);
            }
        }

        [Fact]
        public void ThrowersHitASandbagOrThePlayerAndXRebuildsAWornSandbag()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                Play play = new Play(session);
                // The sandbag at index 1; a grenader in its column at Z -12.5 throws toward it
                // while the player stands right behind it.
                SandBag middle = play.Waves.sandbags[1];
                play.KeepOnlyFirstEnemyNear(new Vector3(0f, 0f, -300f));
                Enemy grenader = new Enemy(EnemyType.grenader, new Vector3(middle.Position.X, 0f, -12.5f));
                // The new enemy gets its content from the game before it joins the list the wave
                // manager updates.
                grenader.LoadContent(session.Game);
                play.Enemies.Add(grenader);
                play.Player.Position.X = middle.Position.X;
                // The multiplier starts at 4 so that a hit on the player shows: a grenade stopped
                // by the sandbag takes one health and leaves the multiplier at 4, while with the
                // sandbag at 0 health a grenade reaches the player and drops the multiplier to 1.
                play.Player.Multiplier = 4;

                session.StepUntil(() => middle.Health == SandBag.MaxHealth - 1, 6 * FramesPerSecond);
                Assert.Equal(4, play.Player.Multiplier);

                middle.Health = 0;
                session.StepUntil(() => play.Player.Multiplier == 1, 6 * FramesPerSecond);
                session.Step();
                // A worn sandbag brings up GUI/Dag and the rebuild prompt, and X restores full
                // health and removes the prompt.
                Assert.Contains("GUI/Dag", session.Screen);
                Assert.Contains("\"Press X to rebuild the sandbag\"", session.Screen);

                session.Press(Buttons.X);
                Assert.Equal(SandBag.MaxHealth, middle.Health);
                Assert.DoesNotContain("\"Press X to rebuild the sandbag\"", session.Screen);
            }
        }

        [Fact]
        public void AClearedWaveShowsLevelUpAndAContinuesToTheNextWave()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                Play play = new Play(session);
                // SnowballSpeed starts at 2, already the trial's limit of two upgrades; knocking
                // every enemy down clears wave 1, and two frames later the level-up menu is open.
                LevelUps.SnowballSpeed = 2;
                foreach (Enemy enemy in play.Enemies)
                {
                    enemy.KnockDown();
                }
                session.Step(2);
                Assert.Contains("\"Level Up\"", session.Screen);

                // Down selects SnowballSpeed, so A only shows the trial notice, and the next A
                // dismisses it without any change.
                session.Press(Buttons.DPadDown);
                session.Press(Buttons.A);
                Assert.Equal(2, LevelUps.SnowballSpeed);
                Assert.Contains("\"The trial mode is limited to two upgrades.", session.Screen);
                session.Press(Buttons.A);
                Assert.DoesNotContain("The trial mode", session.Screen);
                Assert.Equal(2, LevelUps.SnowballSpeed);

                // RateOfFire is one row further down and goes from 0 to 1; the A after that starts
                // wave 2 and closes the menu.
                session.Press(Buttons.DPadDown);
                session.Press(Buttons.A);
                Assert.Equal(1, LevelUps.RateOfFire);
                session.Press(Buttons.A);
                Assert.Equal(2, play.Waves.ActiveWave);
                Assert.Contains("\"Wave 2\"", session.Screen);
                Assert.DoesNotContain("\"Level Up\"", session.Screen);
            }
        }

        [Fact]
        public void StartPausesBackToGameResumesAndBackToMenuReturnsWithTheMenuSong()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                // Start pauses with Back to Game selected, and A on it resumes play.
                session.Press(Buttons.Start);
                Assert.True(Main.isPaused);
                Assert.Contains("\"Back to Game\"#FFFFFF", session.Screen);

                session.Press(Buttons.A);
                Assert.False(Main.isPaused);

                Play play = new Play(session);
                play.KeepOnlyFirstEnemyNear(new Vector3(-2f, 0f, WaveManager.LineZ - 2f));
                session.Step();
                SoundEffectInstance heartbeat = Session.Field<SoundEffectInstance>(play.Gameplay, "heartbeat");
                Assert.Equal(1f, heartbeat.Volume);

                session.Press(Buttons.Start);
                session.Press(Buttons.DPadDown);
                session.Press(Buttons.A);
                Assert.Equal(GameState.Menu, Main.GameState);
                Assert.Equal(0f, heartbeat.Volume);
                Assert.Equal("audio: play Menu", StandInLog.Lines.Last(x => x.StartsWith("audio:")));
            }
        }

        [Fact]
        public void PassingTheTopWorldScoreShowsTheOvertakeOrPersonalBestMessage()
        {
            // Runs twice: with SnowChampion on top, passing that score names the player overtaken;
            // with the user's own gamertag on top, the same pass counts as a new personal best.
            foreach (bool ownTopScore in new[] { false, true })
            {
                using (Session session = new Session())
                {
                    session.ToGameplay();
                    Play play = new Play(session);
                    string message = "You just overtook SnowChampion";
                    if (ownTopScore)
                    {
                        // Environment.UserName is the name the personal best carries, so this
                        // makes the top row the player's own.
                        Main.Live.WorldsBest[0].GamerTag = Environment.UserName;
                        message = "NEW PERSONAL BEST !";
                    }
                    play.KeepOnlyFirstEnemyNear(new Vector3(0f, 0f, -300f));
                    // 130000 is above the top score of 120312; the test steps one frame more than
                    // the table has rows before it reads the message.
                    play.Player.Score = 130000;
                    session.Step(Main.Live.WorldsBest.Count + 1);

                    Assert.Contains("\"" + message + "\"", session.Screen);
                }
            }
        }

        [Fact]
        public void AtLivesMinusOneTheGameIsOverTheScoreGoesIntoLiveAndAStartsAgain()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                Play play = new Play(session);
                // With no lives left, the one enemy at LineZ - 0.01 takes the last life. Every
                // other enemy is knocked down, so the wave is cleared at the same time, yet Game
                // Over must show instead of Level Up. Lives reads -1, and 4321 becomes both the
                // personal best and a world table row under the user's name.
                play.Player.Lives = 0;
                play.Player.Score = 4321;
                play.KeepOnlyFirstEnemyNear(new Vector3(0f, 0f, WaveManager.LineZ - 0.01f));
                foreach (Enemy enemy in play.Enemies.Skip(1))
                {
                    enemy.KnockDown();
                }
                session.Step(3);

                Assert.Equal(-1, play.Player.Lives);
                Assert.Contains("\"Game Over\"", session.Screen);
                Assert.DoesNotContain("\"Level Up\"", session.Screen);
                Assert.Contains("4321", session.Screen);
                Assert.Equal(4321, Main.Live.PersonalBest.Points);
                Assert.Contains(Main.Live.WorldsBest, x => x.Points == 4321 && x.GamerTag == Environment.UserName);

                // A starts over with three lives and a score of zero.
                session.Press(Buttons.A);
                Assert.Equal(3, play.Player.Lives);
                Assert.Equal(0, play.Player.Score);
                Assert.DoesNotContain("\"Game Over\"", session.Screen);
            }
        }

        [Fact]
        public void AfterTheTrialTimeThePurchaseScreenReplacesTheGameAndXEndsTheProgram()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                // The trial clock is left to run out, with up to six minutes of frames allowed;
                // the purchase screen then replaces the game, and X on it asks the program to
                // exit.
                session.StepUntil(() => session.Screen.StartsWith("Menu/PurchaseScreen"), 6 * 60 * FramesPerSecond);

                Assert.Contains("Menu/BackToDash", session.Screen);
                session.Press(Buttons.X);
                Assert.True(session.Game.ExitRequested);
            }
        }

        [Fact]
        public void AmmoLevelUpsGrowTheCartridgeAndReloadTimeLevelUpsShortenTheReload()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                Play play = new Play(session);
                play.KeepOnlyFirstEnemyNear(new Vector3(0f, 0f, -300f));
                // Two Ammo levels give a cartridge of 14 and two ReloadTime levels shorten the
                // reload. Holding throw for 390 frames, 6.5 seconds, leaves 1 of 14, so 13 throws
                // were made, about one every half second.
                LevelUps.Ammo = 2;
                LevelUps.ReloadTime = 2;

                session.Hold(Throw, 13 * FramesPerSecond / 2);
                session.Step();
                Assert.Contains("\"1/14\"", session.Screen);
                Assert.False(play.Player.reloading);
                // Holding throw again spends the last round, and a reload must begin within half a
                // second of the cartridge running empty.
                GamePad.SetState(PlayerIndex.One, Throw);
                session.StepUntil(() => play.Player.reloading, FramesPerSecond / 2);
                GamePad.SetState(PlayerIndex.One, new GamePadState());

                // After 105 frames, 1.75 seconds, the reload is still running; 6 frames later, a
                // tenth of a second, it has ended.
                session.Step((int)(1.75f * FramesPerSecond));
                Assert.True(play.Player.reloading);
                session.Step(FramesPerSecond / 10);
                Assert.False(play.Player.reloading);
            }
        }

        [Fact]
        public void WithAFullLicenceLevelUpGivesAThirdPointButNeverASixth()
        {
            using (Session session = new Session())
            {
                session.ToGameplay();
                Play play = new Play(session);
                foreach (Enemy enemy in play.Enemies)
                {
                    enemy.KnockDown();
                }
                session.Step(2);

                // With a full licence and the level-up menu open, A on the first row,
                // RunningSpeed, refuses a sixth level when the value is 5 and leaves added false;
                // when the value is 2, it raises it to 3 and sets added.
                Guide.SetTrialModeForTest(false);
                LevelUps.RunningSpeed = 5;
                session.Press(Buttons.A);
                Assert.Equal(5, LevelUps.RunningSpeed);
                Assert.False(play.Waves.levelUpMenu.added);

                LevelUps.RunningSpeed = 2;
                session.Press(Buttons.A);
                Assert.Equal(3, LevelUps.RunningSpeed);
                Assert.True(play.Waves.levelUpMenu.added);
            }
        }
    }
}
