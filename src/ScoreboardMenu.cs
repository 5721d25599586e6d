using System;
using System.Collections.Generic;
using System.Text;
using LGSE.Helpers;
using LGSE.Scoreboard;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarOnslaught
{
    /// <summary>
    /// The score tables: the world's top ten on the left, the friends' best and the player's own
    /// best on the right. Only the rows that exist are drawn. B raises Click to go back.
    /// </summary>
    class ScoreboardMenu
    {
        public delegate void FiredEvent(object sender, Buttons button);

        public event FiredEvent Click;

        SpriteFont headerFont;
        SpriteFont rowFont;

        /// <summary>
        /// Reused for every piece of text so drawing makes no garbage.
        /// </summary>
        StringBuilder text = new StringBuilder();

        public void LoadContent(Game game)
        {
            headerFont = game.Content.Load<SpriteFont>("Fonts/ArmyMenu");
            rowFont = game.Content.Load<SpriteFont>("Fonts/Army");
        }

        public void Update(GameTime gameTime)
        {
            if (Main.Input.IsNewButtonPress(Buttons.B, GameHelper.ControllingPlayer))
            {
                Click(this, Buttons.B);
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            DrawList(spriteBatch, "World's Best", Main.Live.WorldsBest, new Vector2(100, 100));

            float y = DrawList(spriteBatch, "Friends Best", Main.Live.FriendsBest, new Vector2(700, 100));

            // The personal best goes under the friends' rows, half a header line further down.
            if (Main.Live.PersonalBest != null)
            {
                Vector2 position = new Vector2(700, y + headerFont.LineSpacing / 2);

                text.Remove(0, text.Length);
                text.Append("Personal Best");
                DrawShadowed(spriteBatch, headerFont, position, Color.White);

                position.Y += headerFont.LineSpacing;
                DrawRow(spriteBatch, position, 0, Main.Live.PersonalBest);
            }
        }

        /// <summary>
        /// Draws a header and up to ten scores under it, in list order (the lists are kept
        /// highest first). Returns the y just below the last line drawn.
        /// </summary>
        private float DrawList(SpriteBatch spriteBatch, string header, List<Score> scores, Vector2 position)
        {
            text.Remove(0, text.Length);
            text.Append(header);
            DrawShadowed(spriteBatch, headerFont, position, Color.White);
            position.Y += headerFont.LineSpacing;

            if (scores != null)
            {
                for (int i = 0; i < scores.Count && i < 10; i++)
                {
                    DrawRow(spriteBatch, position, i + 1, scores[i]);
                    position.Y += rowFont.LineSpacing;
                }
            }

            return position.Y;
        }

        /// <summary>
        /// One row: the rank (left out when 0), the gamertag, and the points aligned right.
        /// </summary>
        private void DrawRow(SpriteBatch spriteBatch, Vector2 position, int rank, Score score)
        {
            if (rank > 0)
            {
                text.Remove(0, text.Length);
                text.AppendWithoutGarbage(rank).Append('.');
                DrawShadowed(spriteBatch, rowFont, position, new Color(127, 0, 0));
            }

            text.Remove(0, text.Length);
            text.Append(score.GamerTag);
            DrawShadowed(spriteBatch, rowFont, position + new Vector2(60, 0), new Color(127, 0, 0));

            text.Remove(0, text.Length);
            text.AppendWithoutGarbage(score.Points);
            DrawShadowed(spriteBatch, rowFont, position + new Vector2(480 - rowFont.MeasureString(text).X, 0), new Color(127, 0, 0));
        }

        /// <summary>
        /// Draws the text builder with a black copy 1 px down-right behind it.
        /// </summary>
        private void DrawShadowed(SpriteBatch spriteBatch, SpriteFont font, Vector2 position, Color colour)
        {
            spriteBatch.DrawString(font, text, position + new Vector2(1, 1), Color.Black);
            spriteBatch.DrawString(font, text, position, colour);
        }
    }
}
