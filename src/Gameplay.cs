/*
 * Runs one round of play and draws it. LoadContent builds the level models, player, wave manager,
 * menus, a looped heartbeat sound and a snow particle system, and hooks the wave manager's reset
 * event and the pause menu's click event. Each frame Update spawns snow and then either drives the
 * pause menu or advances the player, waves, line, GUI and sand bag menus before checking the score
 * against the Live leaderboards; Draw layers scrolling 2D backgrounds, the 3D scene, bloom and a
 * 2D overlay. In trial mode, once the GUI reports the trial time is over, Update and Draw handle
 * only the purchase screen. LoadContent must run before Update, Draw or Reset, and much of the
 * state it uses lives in Main's static fields and in LevelUps, which Reset clears.
 */
#region Using Statements

using AvatarOnslaught.Effects;
using LGSE;
using LGSE.Helpers;
using LGSE.Particles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace AvatarOnslaught
{
    class Gameplay
    {
        public int WaveNumber = 1;
        /// <summary>
        /// Besides the waves, this holds the three sandbags (indices 0 to 2) and the level-up menu,
        /// whose visibility decides whether the player can move.
        /// </summary>
        private WaveManager waveManager = new WaveManager();
        
        private Pause pauseMenu = new Pause();
        private GUI gui = new GUI();

        private Texture2D background;
        private Texture2D backgroundMain;
        private Texture2D backgroundMountains;
        /// <summary>
        /// One model drawn three times per frame at different positions to tile the ground
        /// sideways.
        /// </summary>
        private ModelEntity level;
        private ModelEntity levelBack;
        private Line line;
        private Player player;
        private SoundEffectInstance heartbeat;

        private SandBagMenu leftSandBagMenu;
        private SandBagMenu middleSandBagMenu;
        private SandBagMenu rightSandBagMenu;

        private Purchase purchase;

        private SpriteFont font;

        private SoundEffect sfxHighScore;
        /// <summary>
        /// Set once the matching high-score sound has played, so each sound plays at most once per
        /// round; Reset clears both.
        /// </summary>
        private bool playHighScore = false;
        private bool playFriendsHighScore = false;

        ParticleSystem snow;

        public void LoadContent(Game game)
        {
            level = new ModelEntity("Level/LandMesh");
            level.LoadContent(game);

            levelBack = new ModelEntity("Level/backland");
            levelBack.LoadContent(game);

            line = new Line();
            line.LoadContent(game);

            backgroundMain = game.Content.Load<Texture2D>("Background/NightSkyStars");
            background = game.Content.Load<Texture2D>("Background/Background");
            backgroundMountains = game.Content.Load<Texture2D>("Background/SnowMountian");

            player = new Player();
            player.LoadContent(game);
            waveManager.LoadContent(game);

            // When the wave manager raises ResetEvent, the whole round is reset, including the
            // wave manager itself.
            waveManager.ResetEvent += new WaveManager.FiredEvent(waveManager_ResetEvent);

            // Purchase exists only in trial mode; Update and Draw use it only after checking
            // Guide.IsTrialMode.
            if (Guide.IsTrialMode)
            {
                purchase = new Purchase();
                purchase.LoadContent(game);
            }

            pauseMenu.LoadContent(game);
            pauseMenu.Click += new Pause.FiredEvent(pauseMenu_Click);
            gui.LoadContent(game);

            leftSandBagMenu = new SandBagMenu();
            leftSandBagMenu.LoadContent(game);
            middleSandBagMenu = new SandBagMenu();
            middleSandBagMenu.LoadContent(game);
            rightSandBagMenu = new SandBagMenu();
            rightSandBagMenu.LoadContent(game);

            // The heartbeat starts looping at volume 0, so Update fades it in or out by setting
            // Volume rather than starting and stopping it.
            SoundEffect heartbeatSound = game.Content.Load<SoundEffect>("SFX/Heartbeat slow");
            heartbeat = heartbeatSound.CreateInstance();
            heartbeat.IsLooped = true;
            heartbeat.Play();
            heartbeat.Volume = 0;

            font = game.Content.Load<SpriteFont>("Fonts/DebugText");

            sfxHighScore = game.Content.Load<SoundEffect>("SFX/HighScore");

            // As a game component the snow system is updated by the framework, but Draw calls its
            // CustomDraw itself after setting the camera.
            snow = new GameSnowParticleSystem(game, game.Content);
            game.Components.Add(snow);
        }

        void waveManager_ResetEvent(object sender)
        {
            Reset();
        }

        void pauseMenu_Click(object sender, Buttons button, int MenuItemId)
        {
            // Both items clear the pause flag. Quit also returns to the menu state and song and
            // mutes the heartbeat, and the pause menu is reset after any click.
            if (MenuItemId == 0) //Continue
            {
                Main.isPaused = false;
            }

            if (MenuItemId == 1) //Quit
            {
                Main.isPaused = false;
                Main.GameState = GameState.Menu;
                Main.musicPlayer.ChangeSong("Menu");
                // Gameplay.Update no longer runs to mute the looped heartbeat.
                heartbeat.Volume = 0f;
            }

            pauseMenu.Reset();
        }

        public void LoadAvatar()
        {
            // Needs GameHelper.ControllingPlayer to hold a value and that player to be signed in.
            player.AvatarDescription = Gamer.SignedInGamers[GameHelper.ControllingPlayer.Value].Avatar;
        }

        public void Reset()
        {
            player.Reset();
            waveManager.Reset();
            WaveNumber = 1;
            Main.isGUIShown = true;

            LevelUps.Ammo = 0;
            LevelUps.SnowballSpeed = 0;
            LevelUps.RateOfFire = 0;
            LevelUps.ReloadTime = 0;
            LevelUps.RunningSpeed = 0;

            leftSandBagMenu.Reset();
            middleSandBagMenu.Reset();
            rightSandBagMenu.Reset();
            gui.Reset();

            playHighScore = false;
            playFriendsHighScore = false;

            // Starts at the last leaderboard index; Update moves it toward 0 as the score passes
            // each entry. With an empty list it is -1 and the check is skipped.
            playerPos = Main.Live.WorldsBest.Count - 1;
        }

        int playerPos = 0;
        /// <summary>
        /// Grows by 100 per second in Draw and is never reset, driving the background tiling.
        /// </summary>
        float scroll = 0f;
        public void Update(GameTime gameTime)
        {
            // Six flakes per frame with x in -13..13, height 5 and z between -17 and 1, every
            // other one drifting 0.05 along z. They spawn even while paused or on the purchase
            // screen.
            snow.AddParticle(new Vector3(GameHelper.RandomNumberBetween(-13f, 13f), 5, GameHelper.RandomNumberBetween(1f, -17f)), new Vector3(0, 0, 0.05f));
            snow.AddParticle(new Vector3(GameHelper.RandomNumberBetween(-13f, 13f), 5, GameHelper.RandomNumberBetween(1f, -17f)), new Vector3(0, 0, 0f));
            snow.AddParticle(new Vector3(GameHelper.RandomNumberBetween(-13f, 13f), 5, GameHelper.RandomNumberBetween(1f, -17f)), new Vector3(0, 0, 0.05f));
            snow.AddParticle(new Vector3(GameHelper.RandomNumberBetween(-13f, 13f), 5, GameHelper.RandomNumberBetween(1f, -17f)), new Vector3(0, 0, 0f));
            snow.AddParticle(new Vector3(GameHelper.RandomNumberBetween(-13f, 13f), 5, GameHelper.RandomNumberBetween(1f, -17f)), new Vector3(0, 0, 0.05f));
            snow.AddParticle(new Vector3(GameHelper.RandomNumberBetween(-13f, 13f), 5, GameHelper.RandomNumberBetween(1f, -17f)), new Vector3(0, 0, 0f));

            if (!Main.isPaused)
            {
                // Only Y and Z are pinned; the X values of Position and LookAt are left as they
                // are.
                Main.Camera.Position = new Vector3(Main.Camera.Position.X, 1.314003f, 2.491899f);
                Main.Camera.LookAt = new Vector3(Main.Camera.LookAt.X, -0.1332283f, -0.9910849f);
            }

            // Checked before the trial return so the heartbeat is silent on the purchase screen
            // when sound effects are off.
            if (!Settings.SFX)
                heartbeat.Volume = 0f;

            // After trial time runs out, only the purchase screen is updated and the rest of the
            // game stays frozen.
            if (Guide.IsTrialMode && gui.TrialTimeRanOut)
            {
                purchase.Update(gameTime, true);
                return;
            }

            //Hitboxes for SandBagMenu must be upldated each frame
            leftSandBagMenu.Hitbox = recalculateBoundingBox(new Vector3(-3.8460858f, 0.0f, -2.2824297f), new Vector3(-2.9509997f, 1.112262f, 0.50941753f));
            middleSandBagMenu.Hitbox = recalculateBoundingBox(new Vector3(0.39433587f, 0.0f, -2.4397678f), new Vector3(1.2305759f, 1.0874312f, 0.61234784f));
            rightSandBagMenu.Hitbox = recalculateBoundingBox(new Vector3(4.791894f, 0.0f, -2.1601500f), new Vector3(5.6936393f, 1.0771976f, 0.65175486f));

            if (Main.isPaused) //Pause the game
            {
                pauseMenu.Update(gameTime);
            }
            else
            {
                // The player and level update only while Lives is 0 or more; waves, line, GUI and
                // menus keep running after that. Reload still advances while the level-up menu is
                // open, but movement does not.
                if (player.Lives > -1)
                {
                    level.Update(gameTime);
                    player.UpdateReload(gameTime);
                    if (!waveManager.levelUpMenu.isVisible)
                        player.Update(gameTime);
                }

                waveManager.Update(gameTime, player);

                line.Update(gameTime, waveManager);

                if (Settings.SFX)
                {
                    // The heartbeat plays at full volume only while the line's alpha is above 0.3.
                    if (line.alpha > 0.3f)
                        heartbeat.Volume = 1f;
                    else
                        heartbeat.Volume = 0f;
                }
                else
                    heartbeat.Volume = 0f;

                gui.Update(gameTime);

                // Sandbag index 0, 1 and 2 feed the left, middle and right menus respectively.
                leftSandBagMenu.Update(waveManager.sandbags[0], player, gameTime);
                middleSandBagMenu.Update(waveManager.sandbags[1], player, gameTime);
                rightSandBagMenu.Update(waveManager.sandbags[2], player, gameTime);

                if (Settings.SFX)
                {
                    // Both sounds can start on the same frame if the score passes both bests at
                    // once.
                    if (player.Score > Main.Live.PersonalBest.Points && !playHighScore)
                    {
                        playHighScore = true;
                        sfxHighScore.Play(0.7f, 0f, 0f);
                    }

                    if (player.Score > Main.Live.MyFriendsBest.Points && !playFriendsHighScore)
                    {
                        playFriendsHighScore = true;
                        sfxHighScore.Play(0.7f, 0f, 0f);
                    }
                }

                // At most one leaderboard entry is passed per frame. Example: with 3 entries
                // playerPos starts at 2; passing entry 2 makes it 1, then 0, and passing entry 0
                // shows the message and makes it -1, which ends the checks.
                if (playerPos >= 0 && player.Score > Main.Live.WorldsBest[playerPos].Points)
                {
                    if (playerPos == 0) //This means ones the 1st person has been passed
                    {
                        // Passing entry 0 held by the signed-in gamer's own tag counts as a
                        // personal best; otherwise that gamer's tag is named.
                        if (Main.Live.WorldsBest[playerPos].GamerTag != GameHelper.GetSignedInGamerTag())
                        {
                            Main.LiveDisplayMessage.ShowMessage("You just overtook " + Main.Live.WorldsBest[playerPos].GamerTag, Color.Red);
                        }
                        else
                        {
                            Main.LiveDisplayMessage.ShowMessage("NEW PERSONAL BEST !", Color.Yellow);
                        }
                    }
                    playerPos--;
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Every 2D batch in Draw is scaled by Main.Scale.
            Matrix globalTransformation = Matrix.CreateScale(Main.Scale);

            if (Guide.IsTrialMode && gui.TrialTimeRanOut)
            {
                // The purchase screen is the only thing drawn once trial time is over.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, globalTransformation);

                purchase.Draw(gameTime, spriteBatch, true);

                spriteBatch.End();

                return;
            }

            // Example: at 60 frames per second scroll grows by about 1.67 per frame.
            scroll += (100f * (float)gameTime.ElapsedGameTime.TotalSeconds);
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, globalTransformation);
            DrawBackground(new Vector2(scroll, 0), spriteBatch, background);
            spriteBatch.End();

            // SpriteBatch with SaveStateMode.None leaves its render states set, so 3D states are
            // restored after each 2D batch before drawing models.
            GameHelper.Enable3DDrawing(Main.Graphics.GraphicsDevice);
            levelBack.Update(gameTime);
            levelBack.Draw(gameTime, spriteBatch);
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, globalTransformation);
            // The front layer moves at a quarter of the back layer's speed and is drawn more
            // transparent, over the back land model.
            DrawBackgroundFront(new Vector2(scroll, 0), spriteBatch, background);
            spriteBatch.End();
            GameHelper.Enable3DDrawing(Main.Graphics.GraphicsDevice);

            // Update is called after each move and before its Draw; the copies sit at the centre,
            // at -26.3 (slightly lowered and shifted in Z) and at 26.3.
            level.Position.X = 0f;
            level.Position.Z = 0f;
            level.Position.Y = 0f;
            level.Update(gameTime);
            level.Draw(gameTime, spriteBatch);

            level.Position.X = -26.3f;
            level.Position.Z = 0.5f;
            level.Position.Y = -0.4f;
            level.Update(gameTime);
            level.Draw(gameTime, spriteBatch);

            level.Position.X = 26.3f;
            level.Position.Z = 0f;
            level.Position.Y = 0f;
            level.Update(gameTime);
            level.Draw(gameTime, spriteBatch);

            // The line, snow, player and waves are drawn with alpha drawing enabled.
            GameHelper.EnableAlphaDrawing(Main.Graphics.GraphicsDevice);
            line.Draw(gameTime, spriteBatch);

            snow.SetCamera(Main.Camera.ViewMatrix, Main.Camera.ProjectionMatrix);
            snow.CustomDraw(gameTime);

            player.Draw(gameTime, spriteBatch);
            waveManager.Draw(gameTime, spriteBatch);

            // Bloom runs after the 3D scene and before the 2D overlay batch below.
            Main.BloomComponent.Draw(gameTime);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, globalTransformation);

            leftSandBagMenu.Draw(gameTime, spriteBatch);
            middleSandBagMenu.Draw(gameTime, spriteBatch);
            rightSandBagMenu.Draw(gameTime, spriteBatch);

            // The last argument is true only while the level-up menu is hidden.
            gui.Draw(gameTime, spriteBatch, waveManager.ActiveWave, player, !waveManager.levelUpMenu.isVisible);

            waveManager.Draw2D(gameTime, spriteBatch);

            // With Deferred sorting, sprites draw in call order, so the pause menu lands on top of
            // the overlay.
            if (Main.isPaused) //Pause the game
            {
                pauseMenu.Draw(gameTime, spriteBatch);
            }

            spriteBatch.End();

            Main.scoreMessageDisplay.CustomDraw(gameTime);
            Main.liveScoreMessageDisplay.CustomDraw(gameTime);
        }

        public void DrawNoBloom(SpriteBatch spriteBatch)
        {
        }

        #region BackgroundCode
        /// <summary>
        /// The sky is fixed, the mountains move opposite to the camera's X, and the scrolling
        /// texture is tiled across the screen at alpha 220.
        /// </summary>
        private void DrawBackground(Vector2 scrollOffset, SpriteBatch spriteBatch, Texture2D texture)
        {
            spriteBatch.Draw(backgroundMain, new Vector2(0, -100f), Color.White);
            spriteBatch.Draw(backgroundMountains, new Vector2(-Main.Camera.Position.X, -270f), Color.White);

            // Example: width 800 and scroll 1000 give 200, shifted to -600, so tiles go at -600,
            // 200, 1000 and so on while x is below the screen width. The first tile always starts
            // at or left of 0, leaving no gap.
            float xOffset = (int)(scrollOffset.X % texture.Width);
            if (xOffset > 0) xOffset -= texture.Width;
            for (int x = (int)xOffset; x < Main.ScreenSize.Width; x += texture.Width)
            {
                spriteBatch.Draw(texture, new Vector2(x, scrollOffset.Y), new Color(255, 255, 255, 220));
            }
        }

        private void DrawBackgroundFront(Vector2 scrollOffset, SpriteBatch spriteBatch, Texture2D texture)
        {
            // Same tiling at a quarter of the offset: scroll 1000 gives 250, shifted to -550,
            // drawn at alpha 140.
            float xOffset = (int)((scrollOffset.X / 4) % texture.Width);
            if (xOffset > 0) xOffset -= texture.Width;
            for (int x = (int)xOffset; x < Main.ScreenSize.Width; x += texture.Width)
            {
                spriteBatch.Draw(texture, new Vector2(x, scrollOffset.Y), new Color(255, 255, 255, 140));
            }
        }
        #endregion

        #region Hitbox recalculation
        /// <summary>
        /// Builds an axis-aligned box from two opposite corners given in any order. corner1 takes
        /// the per-axis minimum and corner2 the maximum, compared against the saved copy
        /// savedCorner1.
        /// Example: corners (2,0,-1) and (1,1,3) give min (1,0,-1) and max (2,1,3).
        /// </summary>
        protected BoundingBox recalculateBoundingBox(Vector3 corner1, Vector3 corner2)
        {
            Vector3 savedCorner1 = corner1;

            if (corner2.X < corner1.X)
                corner1.X = corner2.X;
            if (corner2.Y < corner1.Y)
                corner1.Y = corner2.Y;
            if (corner2.Z < corner1.Z)
                corner1.Z = corner2.Z;

            // corner1 was already lowered above, so the maxima must be compared against the saved
            // original.
            if (corner2.X < savedCorner1.X)
                corner2.X = savedCorner1.X;
            if (corner2.Y < savedCorner1.Y)
                corner2.Y = savedCorner1.Y;
            if (corner2.Z < savedCorner1.Z)
                corner2.Z = savedCorner1.Z;

            return new BoundingBox(corner1, corner2);
        }
        #endregion
    }
}
