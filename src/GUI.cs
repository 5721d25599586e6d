/*
 * Draws the in-game heads-up display over play: score, wave number, multiplier, lives, a
 * comparison against the best friend score, the ammo counter with its reload prompt, the reloading
 * animation and, in trial mode, a countdown. LoadContent creates every font, texture and animated
 * element once. Update then advances the two pulsing images and the reloading animation each
 * frame. Draw reads the Player, wave number and online state to render the frame, and reports
 * trial expiry back to the caller through TrialTimeRanOut. The string builders are shared scratch
 * buffers, refilled on every Draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LGSE.Helpers;
using LGSE;


namespace AvatarOnslaught
{
    class GUI
    {
        SpriteFont font;
        SpriteFont fontLarge;
        SpriteFont timer;
        Texture2D life;
        Texture2D showBullets;
        Pulse reload;
        Reloading reloading;
        Pulse purchase;

        //String Builders
        StringBuilder strPoints = new StringBuilder();
        /// <summary>
        /// Each builder is cleared with Remove(0, Length) and refilled on every Draw instead of
        /// being replaced; strPoints is refilled twice per frame, first for the left-hand score and
        /// then for the right-hand comparison.
        /// </summary>
        StringBuilder strMultiplier = new StringBuilder();
        StringBuilder strLives = new StringBuilder();
        StringBuilder strWave = new StringBuilder();
        StringBuilder strAmmo = new StringBuilder();

        #region GUI_Trial
        /// <summary>
        /// Draw sets this once the trial countdown reaches zero, and nothing in this class ever
        /// sets it back to false.
        /// </summary>
        public bool TrialTimeRanOut = false;
        #endregion

        public GUI()
        {
        }

        /// <summary>
        /// Must run before Update or Draw, because every font, texture, Pulse and the Reloading
        /// instance is created here and is null until then.
        /// </summary>
        public void LoadContent(Game game)
        {
            font = game.Content.Load<SpriteFont>("Fonts/Army");
            fontLarge = game.Content.Load<SpriteFont>("Fonts/ArmyLarge");
            life = game.Content.Load<Texture2D>("GUI/Life");
            showBullets = game.Content.Load<Texture2D>("GUI/BulletImage");
            reload = new Pulse(game, "GUI/Reload", TimeSpan.FromSeconds(1), 0.90f, 1.0f );
            timer = game.Content.Load<SpriteFont>("Fonts/ArialSmall");
            purchase = new Pulse(game, "GUI/Purchase", TimeSpan.FromSeconds(1), 0.90f, 1.0f);

            reloading = new Reloading();
            reloading.LoadContent(game);
        }

        /// <summary>
        /// Advances the purchase and reload pulses and the reloading animation; Draw only renders
        /// whatever state these calls have reached.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            purchase.Update(gameTime);
            reload.Update(gameTime);
            reloading.Update(gameTime);
        }

        /// <summary>
        /// WaveNum is only formatted as "Wave N"; showReload decides whether the Reloading
        /// animation is drawn this frame.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, int WaveNum, Player player, bool showReload )
        {


            // USES STRING BUILDERS

            //Score
            strPoints.Remove(0, strPoints.Length);
            strPoints.AppendWithoutGarbage(player.Score);

            //Multiplier
            strMultiplier.Remove(0, strMultiplier.Length);
            strMultiplier.Append("x");
            strMultiplier.AppendWithoutGarbage(player.Multiplier);

            //Lives
            strLives.Remove(0, strLives.Length);
            strLives.Append("x");
            strLives.AppendWithoutGarbage(player.Lives);

            //Wave
            strWave.Remove(0, strWave.Length);
            strWave.Append("Wave ");
            strWave.AppendWithoutGarbage(WaveNum);

            //Colour
            Color col = Color.DarkRed;



            //Draw texts
            spriteBatch.DrawString(font, "Score", new Vector2(67, 53) + new Vector2(1, 1), Color.Black);
            spriteBatch.DrawString(font, "Score", new Vector2(67, 53), col);

            // Each label is drawn twice, a black copy shifted one pixel right and down and then
            // the coloured copy at the base position, which gives a drop shadow.
            spriteBatch.DrawString(font, strPoints, new Vector2(67, 53 + font.LineSpacing) + new Vector2(1, 1), Color.Black);
            spriteBatch.DrawString(font, strPoints, new Vector2(67, 53 + font.LineSpacing), col);


            // The wave text is centred on x = 640 by subtracting half its measured width, so a
            // 100-pixel-wide string starts at x = 590.
            spriteBatch.DrawString(font, strWave, new Vector2(640 - font.MeasureString(strWave).X / 2, 53) + new Vector2(1, 1), Color.Black);
            spriteBatch.DrawString(font, strWave, new Vector2(640 - font.MeasureString(strWave).X / 2, 53), col);

            // The multiplier is drawn at 0.8 scale, centred on x = 407 and a quarter line below
            // the top row.
            spriteBatch.DrawString(font, strMultiplier, new Vector2(407 - font.MeasureString(strMultiplier).X/2, 53 + font.LineSpacing/4) + new Vector2(1, 1), Color.Black, 0.0f, Vector2.Zero, 0.8f, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(font, strMultiplier, new Vector2(407 - font.MeasureString(strMultiplier).X/2, 53 + font.LineSpacing/4), col, 0.0f, Vector2.Zero, 0.8f, SpriteEffects.None, 0.0f);

            // DRAW LIVES
            if (player.Lives > 0)
            {
                // The life icon and count appear only while Lives is above zero, so at zero lives
                // the whole group disappears.
                spriteBatch.Draw(life, new Vector2(787, 62), col);
                spriteBatch.DrawString(font, strLives, new Vector2(833 - font.MeasureString(strLives).X / 2, 53 + font.LineSpacing / 4) + new Vector2(1, 1), Color.Black, 0.0f, Vector2.Zero, 0.8f, SpriteEffects.None, 0.0f);
                spriteBatch.DrawString(font, strLives, new Vector2(833 - font.MeasureString(strLives).X / 2, 53 + font.LineSpacing / 4), col, 0.0f, Vector2.Zero, 0.8f, SpriteEffects.None, 0.0f);
            }

            // The right-hand column shows the friend's best only while it is strictly higher than
            // the current score; on a tie, or once the player passes it, the player's own gamertag
            // and score are shown instead.
            if (Main.Live.MyFriendsBest.Points > player.Score)
            {
                // Right-aligned: x = 1280 − width − 120, so the text always ends at x = 1160
                // whatever its length.
                spriteBatch.DrawString(font, Main.Live.MyFriendsBest.GamerTag, new Vector2(1280 - font.MeasureString(Main.Live.MyFriendsBest.GamerTag).X - 120, 53) + new Vector2(1, 1), Color.Black);
                spriteBatch.DrawString(font, Main.Live.MyFriendsBest.GamerTag, new Vector2(1280 - font.MeasureString(Main.Live.MyFriendsBest.GamerTag).X - 120, 53), col);

                // strPoints is overwritten here, which only works because the left-hand score was
                // already drawn from it earlier in this method.
                strPoints.Remove(0, strPoints.Length);
                strPoints.AppendWithoutGarbage(Main.Live.MyFriendsBest.Points);

                spriteBatch.DrawString(font, strPoints, new Vector2(1280 - font.MeasureString(strPoints).X - 120, 53 + font.LineSpacing) + new Vector2(1, 1), Color.Black);
                spriteBatch.DrawString(font, strPoints, new Vector2(1280 - font.MeasureString(strPoints).X - 120, 53 + font.LineSpacing), col);
            }
            else
            {
                // ControllingPlayer.Value throws if no controlling player is set, so Draw needs
                // one to be assigned.
                spriteBatch.DrawString(font, Gamer.SignedInGamers[GameHelper.ControllingPlayer.Value].Gamertag, new Vector2(1280 - font.MeasureString(Gamer.SignedInGamers[GameHelper.ControllingPlayer.Value].Gamertag).X - 120, 53) + new Vector2(1, 1), Color.Black);
                spriteBatch.DrawString(font, Gamer.SignedInGamers[GameHelper.ControllingPlayer.Value].Gamertag, new Vector2(1280 - font.MeasureString(Gamer.SignedInGamers[GameHelper.ControllingPlayer.Value].Gamertag).X - 120, 53), col);

                strPoints.Remove(0, strPoints.Length);
                strPoints.AppendWithoutGarbage(player.Score);

                spriteBatch.DrawString(font, strPoints, new Vector2(1280 - font.MeasureString(strPoints).X - 120, 53 + font.LineSpacing) + new Vector2(1, 1), Color.Black);
                spriteBatch.DrawString(font, strPoints, new Vector2(1280 - font.MeasureString(strPoints).X - 120, 53 + font.LineSpacing), col);
            }

            // Ammo
            strAmmo.Remove(0, strAmmo.Length);
            // Copied every frame, so the zero written by Reset lasts only until the next Draw.
            reloading.ReloadTime = player.ReloadTime;

            // Remaining rounds are capacity minus BulletNum, where capacity is CartridgeSize plus
            // two per ammo level-up; with CartridgeSize 12, LevelUps.Ammo 2 and BulletNum 5 this
            // shows "11/16". At zero or fewer remaining, neither the counter nor the reload prompt
            // is drawn.
            if (player.CartridgeSize + LevelUps.Ammo * 2 - player.BulletNum > 0)
            {
                strAmmo.AppendWithoutGarbage(player.CartridgeSize + LevelUps.Ammo * 2 - player.BulletNum);
                strAmmo.Append("/");
                strAmmo.AppendWithoutGarbage(player.CartridgeSize + LevelUps.Ammo * 2);

                if (player.reloading == false)
                {
                    // Here the shadow order is reversed: black at the base position and the
                    // light-grey copy offset by one pixel.
                    spriteBatch.DrawString(fontLarge, strAmmo, new Vector2(1082 - fontLarge.MeasureString(strAmmo).X / 2, 580), Color.Black);
                    spriteBatch.DrawString(fontLarge, strAmmo, new Vector2(1082 - fontLarge.MeasureString(strAmmo).X / 2, 580) + new Vector2(1, 1), Color.LightGray);
                }

                if (player.reloading == false)
                {
                    // The pulsing reload image sits below the counter and, like it, is hidden
                    // while the player is reloading.
                    reload.Draw(gameTime, spriteBatch, new Vector2(1082, 642));
                }
            }


            

            // Draw reloading
            if (showReload == true)
            {
               reloading.Draw(player, gameTime, spriteBatch);
            }

           
            // Draw Trial Time
            if (Guide.IsTrialMode)
            {
                TimeSpan ts;
                // TotalGameTime counts from the start of the game, so the trial limit covers the
                // whole session rather than a single round.
                ts = TimeSpan.FromSeconds(gameTime.TotalGameTime.TotalSeconds);

                ts = TimeSpan.FromMinutes(5.5) - ts;

                // TrialTimeRanOut is set once the remaining time is at or below zero.
                if (ts.TotalSeconds <= 0)
                {
                    TrialTimeRanOut = true;
                }

                // For example, 200 seconds of play leaves 130 seconds, so min = 2 and sec = 10;
                // the {1:0#} format pads seconds to two digits, so 5 seconds prints as "05".
                int min = ts.Minutes;
                int sec = ts.Seconds;
              
                spriteBatch.DrawString(timer, "Remaining Time in Trial:", new Vector2(67, 607), Color.Black);
                spriteBatch.DrawString(timer, "Remaining Time in Trial:", new Vector2(67, 607) + new Vector2(1, 1), Color.White);

                spriteBatch.DrawString(timer, string.Format("{0}:{1:0#}", min, sec), new Vector2(143, 623), Color.Black, 0, new Vector2(0, 0), 1.8f, SpriteEffects.None, 0);
                spriteBatch.DrawString(timer, string.Format("{0}:{1:0#}", min, sec), new Vector2(143, 623) + new Vector2(1, 1), Color.White, 0, new Vector2(0, 0), 1.8f, SpriteEffects.None, 0);
     


                purchase.Draw(gameTime, spriteBatch, new Vector2(181, 595));
            }

        }

        /// <summary>
        /// Clears the reload time held by the reloading animation.
        /// </summary>
        internal void Reset()
        {
            reloading.ReloadTime = 0f;
        }
    }
}
