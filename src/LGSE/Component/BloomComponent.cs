using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LGSE.Component
{
    /// <summary>
    /// Post-processing glow. Each Draw takes what has been drawn to the back buffer so far and
    /// draws it back through the "Effects/Bloom" effect with Settings as its parameters. The
    /// owner calls Draw at the point where the glow belongs and keeps Visible false, so the
    /// component loop does not run it a second time.
    /// </summary>
    public class BloomComponent : DrawableGameComponent
    {
        public BloomSettings Settings;

        Effect bloomEffect;
        SpriteBatch spriteBatch;
        /// <summary>
        /// A copy of the back buffer, the size of the back buffer.
        /// </summary>
        ResolveTexture2D resolveTarget;

        public BloomComponent(Game game)
            : base(game)
        {
        }

        protected override void LoadContent()
        {
            bloomEffect = Game.Content.Load<Effect>("Effects/Bloom");
            spriteBatch = new SpriteBatch(GraphicsDevice);

            PresentationParameters pp = GraphicsDevice.PresentationParameters;
            resolveTarget = new ResolveTexture2D(GraphicsDevice, pp.BackBufferWidth, pp.BackBufferHeight, 1, pp.BackBufferFormat);

            base.LoadContent();
        }

        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.ResolveBackBuffer(resolveTarget);

            bloomEffect.Parameters["BloomThreshold"].SetValue(Settings.BloomThreshold);
            bloomEffect.Parameters["BlurAmount"].SetValue(Settings.BlurAmount);
            bloomEffect.Parameters["BloomIntensity"].SetValue(Settings.BloomIntensity);
            bloomEffect.Parameters["BaseIntensity"].SetValue(Settings.BaseIntensity);
            bloomEffect.Parameters["BloomSaturation"].SetValue(Settings.BloomSaturation);
            bloomEffect.Parameters["BaseSaturation"].SetValue(Settings.BaseSaturation);

            // Immediate mode, so the effect's pass is in force when the sprite is drawn.
            spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Immediate, SaveStateMode.SaveState);
            bloomEffect.Begin();
            bloomEffect.CurrentTechnique.Passes[0].Begin();

            spriteBatch.Draw(resolveTarget, new Rectangle(0, 0, resolveTarget.Width, resolveTarget.Height), Color.White);

            spriteBatch.End();
            bloomEffect.CurrentTechnique.Passes[0].End();
            bloomEffect.End();

            base.Draw(gameTime);
        }
    }
}
