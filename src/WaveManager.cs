using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LGSE.Helpers;
using LGSE.Scoreboard;

namespace AvatarOnslaught
{
    /// <summary>
    /// Runs the waves. Each wave's enemies start far off and come toward the line at LineZ. A
    /// player snowball knocks one down for its points times the multiplier; one that crosses the
    /// line costs a life. Enemy snowballs are stopped by standing sandbags or hit the player,
    /// which puts the multiplier back to 1. A cleared wave shows the level-up menu, and the next
    /// wave starts when it is closed. At -1 lives the game is over, and A starts again.
    /// </summary>
    class WaveManager
    {
        /// <summary>
        /// The Z of the line enemies must not cross. The player stands at Z 0 behind the sandbags.
        /// </summary>
        public const float LineZ = -3f;

        public delegate void FiredEvent(object sender);
        public event FiredEvent ResetEvent;

        public int ActiveWave = 1;
        /// <summary>
        /// Left, middle and right, in that order.
        /// </summary>
        public List<SandBag> sandbags = new List<SandBag>();
        public LevelUpMenu levelUpMenu = new LevelUpMenu();

        List<Enemy> enemies = new List<Enemy>();
        WaterSplat waterSplat = new WaterSplat();

        SpriteFont font;
        SpriteFont fontLarge;

        bool isGameOver;
        string gameOverScore = "";

        Game game;

        public void LoadContent(Game game)
        {
            this.game = game;

            // Each stands inside the SandBagMenu hitbox Gameplay sets for it.
            sandbags.Add(new SandBag(new Vector3(-3.4f, 0f, -1f)));
            sandbags.Add(new SandBag(new Vector3(0.8f, 0f, -1f)));
            sandbags.Add(new SandBag(new Vector3(5.2f, 0f, -1f)));
            for (int i = 0; i < sandbags.Count; i++)
            {
                sandbags[i].LoadContent(game);
            }

            levelUpMenu.LoadContent(game);
            waterSplat.LoadContent(game);

            font = game.Content.Load<SpriteFont>("Fonts/Army");
            fontLarge = game.Content.Load<SpriteFont>("Fonts/ArmyLarge");
        }

        /// <summary>
        /// Back to wave 1 with fresh enemies, full sandbags and no game over.
        /// </summary>
        public void Reset()
        {
            ActiveWave = 1;
            isGameOver = false;

            for (int i = 0; i < sandbags.Count; i++)
            {
                sandbags[i].Rebuild();
            }

            levelUpMenu.ResetMenu();
            StartWave();
        }

        /// <summary>
        /// Replaces the enemies with those of ActiveWave.
        /// </summary>
        void StartWave()
        {
            for (int i = 0; i < enemies.Count; i++)
            {
                enemies[i].Dispose();
            }
            enemies.Clear();

            // For example wave 4: 8 soldiers, 3 runners, 1 grenader, 1 cannon.
            AddEnemies(EnemyType.soldier, 4 + ActiveWave);
            AddEnemies(EnemyType.runner, ActiveWave - 1);
            AddEnemies(EnemyType.grenader, (ActiveWave - 1) / 2);
            AddEnemies(EnemyType.cannon, (ActiveWave - 1) / 3);

            Main.DisplayMessage.ShowMessage("Wave {0}", ActiveWave);
        }

        void AddEnemies(EnemyType type, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Vector3 position = new Vector3(GameHelper.RandomNumberBetween(-3.5f, 5.2f), 0f, -30f - GameHelper.RandomNumberBetween(0f, 10f));

                // Throwers come down the lane of one of the sandbags, so their snowballs fly at
                // it and at a player sheltering behind it.
                if (type == EnemyType.grenader || type == EnemyType.cannon)
                    position.X = sandbags[GameHelper.Random.Next(sandbags.Count)].Position.X;

                Enemy enemy = new Enemy(type, position);
                enemy.LoadContent(game);
                enemies.Add(enemy);
            }
        }

        /// <summary>
        /// Distance along Z from the nearest standing enemy to the line, or float.MaxValue when
        /// none stands.
        /// </summary>
        public float DistanceToLine()
        {
            float distance = float.MaxValue;
            for (int i = 0; i < enemies.Count; i++)
            {
                if (!enemies[i].isKnockedDown && LineZ - enemies[i].Position.Z < distance)
                {
                    distance = LineZ - enemies[i].Position.Z;
                }
            }
            return distance;
        }

        public void Update(GameTime gameTime, Player player)
        {
            waterSplat.Update(gameTime);

            if (player.Lives <= -1)
            {
                if (!isGameOver)
                {
                    isGameOver = true;
                    SaveScore(player.Score);
                }

                if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer))
                {
                    if (ResetEvent != null)
                        ResetEvent(this);
                }
                return;
            }

            for (int i = 0; i < sandbags.Count; i++)
            {
                sandbags[i].Update(gameTime);
            }

            levelUpMenu.Update(gameTime);
            if (levelUpMenu.isComplete)
            {
                ActiveWave++;
                levelUpMenu.ResetMenu();
                StartWave();
            }

            // Backwards, so an enemy that crosses the line can be removed on the way.
            for (int i = enemies.Count - 1; i >= 0; i--)
            {
                Enemy enemy = enemies[i];
                enemy.Update(gameTime);

                if (!enemy.isKnockedDown)
                {
                    if (player.CollideWithBullet(enemy.boundingBox))
                    {
                        enemy.KnockDown();
                        player.Hits++;
                        player.Score += enemy.Points * player.Multiplier;
                        if (player.Multiplier < 10)
                            player.Multiplier++;
                        AddSplash(enemy.Position + new Vector3(0f, 1f, 0f));
                    }
                    else if (enemy.Position.Z >= LineZ)
                    {
                        player.Lives--;
                        enemy.Dispose();
                        enemies.RemoveAt(i);
                        continue;
                    }
                }

                UpdateEnemyBullet(enemy.bullet, player);
            }

            // No enemy left standing, and the last life was not lost on the way: the wave is
            // cleared.
            if (player.Lives > -1 && !levelUpMenu.isVisible && DistanceToLine() == float.MaxValue)
            {
                levelUpMenu.Reset();
                levelUpMenu.isVisible = true;
            }
        }

        /// <summary>
        /// A flying enemy snowball is stopped by the first standing sandbag it meets, which wears
        /// down, or else by the player, which flashes the screen and resets the multiplier.
        /// </summary>
        void UpdateEnemyBullet(Bullet bullet, Player player)
        {
            if (!bullet.isShooting)
                return;

            for (int i = 0; i < sandbags.Count; i++)
            {
                if (!sandbags[i].isDown && bullet.boundingBox.Intersects(sandbags[i].boundingBox))
                {
                    bullet.Reset();
                    sandbags[i].Hit();
                    AddSplash(bullet.boundingBox.Min);
                    return;
                }
            }

            if (bullet.boundingBox.Intersects(player.HitBox))
            {
                bullet.Reset();
                waterSplat.Reset();
                player.Multiplier = 1;
                AddSplash(bullet.boundingBox.Min);
            }
        }

        void AddSplash(Vector3 position)
        {
            for (int i = 0; i < 10; i++)
            {
                Main.Splash.AddParticle(position, Vector3.Zero);
            }
        }

        /// <summary>
        /// Puts the final score into Live: a new personal best when higher, and a row in the
        /// world list, kept highest first.
        /// </summary>
        void SaveScore(int score)
        {
            string gamerTag = GameHelper.GetSignedInGamerTag();

            if (score > Main.Live.PersonalBest.Points)
            {
                Main.Live.PersonalBest = new Score(gamerTag, score);
            }

            Main.Live.WorldsBest.Add(new Score(gamerTag, score));
            Main.Live.WorldsBest = Main.Live.WorldsBest.OrderByDescending(x => x.Points).ToList();

            gameOverScore = "Score " + score;
        }

        /// <summary>
        /// The 3D part: sandbags, enemies and their snowballs, the particles, then the splash
        /// flash, which opens its own SpriteBatch Begin.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            GameHelper.Enable3DDrawing(Main.Graphics.GraphicsDevice);

            for (int i = 0; i < sandbags.Count; i++)
            {
                sandbags[i].Draw(gameTime, spriteBatch);
            }

            for (int i = 0; i < enemies.Count; i++)
            {
                enemies[i].Draw(gameTime, spriteBatch);
            }

            Main.Smoke.SetCamera(Main.Camera.ViewMatrix, Main.Camera.ProjectionMatrix);
            Main.Smoke.CustomDraw(gameTime);
            Main.DarkSmoke.SetCamera(Main.Camera.ViewMatrix, Main.Camera.ProjectionMatrix);
            Main.DarkSmoke.CustomDraw(gameTime);
            Main.Splash.SetCamera(Main.Camera.ViewMatrix, Main.Camera.ProjectionMatrix);
            Main.Splash.CustomDraw(gameTime);

            waterSplat.Draw(gameTime, spriteBatch);
        }

        /// <summary>
        /// The 2D part, called inside Gameplay's SpriteBatch Begin: the level-up menu and the game
        /// over text.
        /// </summary>
        public void Draw2D(GameTime gameTime, SpriteBatch spriteBatch)
        {
            levelUpMenu.Draw(gameTime, spriteBatch);

            if (isGameOver)
            {
                DrawCentred(fontLarge, "Game Over", 280, spriteBatch);
                DrawCentred(font, gameOverScore, 280 + fontLarge.LineSpacing, spriteBatch);
                DrawCentred(font, "Press A to play again", 280 + fontLarge.LineSpacing + font.LineSpacing * 2, spriteBatch);
            }
        }

        void DrawCentred(SpriteFont spriteFont, string text, float y, SpriteBatch spriteBatch)
        {
            Vector2 position = new Vector2(640 - spriteFont.MeasureString(text).X / 2, y);
            spriteBatch.DrawString(spriteFont, text, position + new Vector2(1, 1), Color.Black);
            spriteBatch.DrawString(spriteFont, text, position, Color.DarkRed);
        }
    }
}
