using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AvatarOnslaught;

namespace LGSE.Component
{
    /// <summary>
    /// Shows short messages, one line each, centred near the top of the screen, for
    /// three seconds each. It registers itself as a game service when made. Its Draw does
    /// nothing: the owner calls CustomDraw where the messages belong.
    /// </summary>
    public class ScoreMessageDisplayComponent : DrawableGameComponent, IMessageDisplay
    {
        /// <summary>
        /// One message on screen.
        /// </summary>
        class Message
        {
            public string Text;
            public Color Color;
            public TimeSpan TimeLeft;
        }

        List<Message> messages = new List<Message>();

        SpriteBatch spriteBatch;
        SpriteFont font;

        public ScoreMessageDisplayComponent(Game game)
            : this(game, typeof(IMessageDisplay))
        {
        }

        /// <summary>
        /// Registers this component in game.Services as serviceType.
        /// </summary>
        protected ScoreMessageDisplayComponent(Game game, Type serviceType)
            : base(game)
        {
            game.Services.AddService(serviceType, this);
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Game.Content.Load<SpriteFont>("Fonts/ArmyMenu");

            base.LoadContent();
        }

        /// <summary>
        /// Shows string.Format(message, parameters) in white.
        /// </summary>
        public void ShowMessage(string message, params object[] parameters)
        {
            ShowMessage(message, Color.White, parameters);
        }

        /// <summary>
        /// Shows string.Format(message, parameters) in color.
        /// </summary>
        public void ShowMessage(string message, Color color, params object[] parameters)
        {
            Message newMessage = new Message();
            newMessage.Text = string.Format(message, parameters);
            newMessage.Color = color;
            newMessage.TimeLeft = TimeSpan.FromSeconds(3);

            messages.Add(newMessage);
        }

        /// <summary>
        /// Counts down each message and drops those whose time is up.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            for (int i = messages.Count - 1; i >= 0; i--)
            {
                messages[i].TimeLeft -= gameTime.ElapsedGameTime;
                if (messages[i].TimeLeft <= TimeSpan.Zero)
                {
                    messages.RemoveAt(i);
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the current messages, oldest on top, each with a black shadow. Uses its own
        /// SpriteBatch, so it must be called outside any Begin.
        /// </summary>
        public void CustomDraw(GameTime gameTime)
        {
            if (messages.Count == 0)
            {
                return;
            }

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, Matrix.CreateScale(Main.Scale));

            for (int i = 0; i < messages.Count; i++)
            {
                Vector2 position = new Vector2(640 - font.MeasureString(messages[i].Text).X / 2, 160 + font.LineSpacing * i);

                spriteBatch.DrawString(font, messages[i].Text, position + new Vector2(2, 2), Color.Black);
                spriteBatch.DrawString(font, messages[i].Text, position, messages[i].Color);
            }

            spriteBatch.End();
        }
    }
}
