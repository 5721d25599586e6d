// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SpriteBatch: draws textures and text
// between Begin and End. Nothing is drawn; each texture (by asset name) and each string (with
// its colour) goes into the device's frame record.
using System;
using System.Text;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Batches sprites. Begin inside Begin, and Draw, DrawString or End outside Begin, throw
    /// InvalidOperationException as XNA does.
    /// </summary>
    public class SpriteBatch
    {
        readonly GraphicsDevice graphicsDevice;
        bool inBeginEnd;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        public void Begin()
        {
            Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, Matrix.Identity);
        }

        public void Begin(SpriteBlendMode blendMode)
        {
            Begin(blendMode, SpriteSortMode.Deferred, SaveStateMode.None, Matrix.Identity);
        }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            Begin(blendMode, sortMode, stateMode, Matrix.Identity);
        }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode, Matrix transformMatrix)
        {
            if (inBeginEnd)
            {
                throw new InvalidOperationException("Begin called again before End.");
            }
            inBeginEnd = true;
        }

        public void End()
        {
            if (!inBeginEnd)
            {
                throw new InvalidOperationException("End called without Begin.");
            }
            inBeginEnd = false;
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            RecordTexture(texture);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            RecordTexture(texture);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color)
        {
            RecordTexture(texture);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            RecordTexture(texture);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            RecordText(text, color);
        }

        public void DrawString(SpriteFont spriteFont, StringBuilder text, Vector2 position, Color color)
        {
            RecordText(text.ToString(), color);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            RecordText(text, color);
        }

        public void DrawString(SpriteFont spriteFont, StringBuilder text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            RecordText(text.ToString(), color);
        }

        /// <summary>
        /// Lists the texture by its asset name; textures without a name are not listed.
        /// </summary>
        void RecordTexture(Texture2D texture)
        {
            CheckBegun();
            if (!string.IsNullOrEmpty(texture.Name))
            {
                graphicsDevice.Record(texture.Name);
            }
        }

        /// <summary>
        /// Lists the string in double quotes followed by #RRGGBB of its colour; line breaks are
        /// written as \r and \n so the record stays on one line.
        /// </summary>
        void RecordText(string text, Color color)
        {
            CheckBegun();
            string oneLine = text.Replace("\r", "\\r").Replace("\n", "\\n");
            graphicsDevice.Record("\"" + oneLine + "\"#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2"));
        }

        void CheckBegun()
        {
            if (!inBeginEnd)
            {
                throw new InvalidOperationException("Draw called outside Begin and End.");
            }
        }
    }
}
