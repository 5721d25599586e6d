/*
 * Animated menu backdrop: a horizontally scrolling tiled image in 2D, plus a 3D scene of the
 * signed-in player's avatar on a grass plane between two snow layers. Update scrolls the image,
 * spawns snow into both particle systems at a fixed interval and loads the avatar once. Draw
 * paints the 2D image, then Draw3D renders back snow, avatar and grass, and front snow in that
 * order so the avatar sits inside the snowfall.
 */
using System;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace AvatarOnslaught
{
    class MenuBackground
    {
        ModelEntity grass;

        private Texture2D background;

        private MenuAvatar avatar;

        LGSE.Particles.ParticleSystem snow;
        LGSE.Particles.ParticleSystem snowFront;

        /// <summary>
        /// Cleared by Reset so the next Update reads the avatar again from the controlling player's
        /// profile.
        /// </summary>
        bool loadAvatar = false;

        float scroll = 0.0f;
        float spawn = 0.0f;

        public MenuBackground()
        {

        }

        public void LoadContent(Game game)
        {
            //Background Image
            background = game.Content.Load<Texture2D>("Background/Background");
            
            grass = new ModelEntity("Scenes/GrassPlane");
            grass.LoadContent(game);

            avatar = new MenuAvatar();
            avatar.LoadContent(game);
            
            snow = new Effects.SnowParticleSystem(game, game.Content);
            game.Components.Add(snow);
            snowFront = new Effects.SnowParticleSystem(game, game.Content);
            game.Components.Add(snowFront);
        }

        public void Reset()
        {
            loadAvatar = false;
        }

        public void Update(GameTime gameTime)
        {
            // Scrolls 15 pixels per second; DrawBackground wraps the value, so it can grow without
            // limit.
            scroll += 15.0f * (float)gameTime.ElapsedGameTime.TotalSeconds;

            spawn += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // The timer is zeroed rather than reduced, so leftover time is dropped; at 60 frames
            // per second it reaches 0.03 every second frame, about 30 bursts a second.
            if (spawn >= 0.03f)
            {
                spawn = 0;
                // Each burst adds three flakes per layer at height 15, with x between -12 and 11
                // and z between -3 and 4.
                snow.AddParticle(new Vector3(-12.0f + ((float)GameHelper.Random.NextDouble() * 23.0f), 15.0f, -3.0f + ((float)GameHelper.Random.NextDouble() * 7.0f)), new Vector3(0,0,0.05f));
                snow.AddParticle(new Vector3(-12.0f + ((float)GameHelper.Random.NextDouble() * 23.0f), 15.0f, -3.0f + ((float)GameHelper.Random.NextDouble() * 7.0f)), new Vector3(0,0,0));
                snow.AddParticle(new Vector3(-12.0f + ((float)GameHelper.Random.NextDouble() * 23.0f), 15.0f, -3.0f + ((float)GameHelper.Random.NextDouble() * 7.0f)), new Vector3(0,0,0));

                snowFront.AddParticle(new Vector3(-12.0f + ((float)GameHelper.Random.NextDouble() * 23.0f), 15.0f, -3.0f + ((float)GameHelper.Random.NextDouble() * 7.0f)), new Vector3(0,0,0.08f));
                snowFront.AddParticle(new Vector3(-12.0f + ((float)GameHelper.Random.NextDouble() * 23.0f), 15.0f, -3.0f + ((float)GameHelper.Random.NextDouble() * 7.0f)), new Vector3(0,0,0.08f));
                snowFront.AddParticle(new Vector3(-12.0f + ((float)GameHelper.Random.NextDouble() * 23.0f), 15.0f, -3.0f + ((float)GameHelper.Random.NextDouble() * 7.0f)), new Vector3(0,0,0.08f));
            }
            if (!loadAvatar)
            {
                loadAvatar = true;
                // Needs GameHelper.ControllingPlayer to hold a value; reading Value on an empty
                // nullable throws.
                avatar.AvatarDescription = Gamer.SignedInGamers[GameHelper.ControllingPlayer.Value].Avatar;
            }
            avatar.Update(gameTime);

            grass.Update(gameTime);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();

            DrawBackground(new Vector2(scroll, 0.0f), spriteBatch, background);

            spriteBatch.End();
        }

        public void Draw3D(GameTime gameTime, SpriteBatch spriteBatch)
        {
            snow.SetCamera(Main.Camera.ViewMatrix, Main.Camera.ProjectionMatrix);
            snow.CustomDraw(gameTime);

            // On the credits menu only the two snow layers are drawn.
            if (Main.CurrentMenu != menu.Credits)
            {
                GameHelper.Enable3DDrawing(Main.Graphics.GraphicsDevice);
                avatar.Draw(gameTime, spriteBatch);
                DrawGrass(gameTime, spriteBatch);
            }

            snowFront.SetCamera(Main.Camera.ViewMatrix, Main.Camera.ProjectionMatrix);
            snowFront.CustomDraw(gameTime);
        }

        void DrawBackground(Vector2 scrollOffset, SpriteBatch spriteBatch, Texture2D texture)
        {
            // Wraps the scroll into one texture width and moves it left so the first tile starts
            // at or before x = 0; with a 1024-wide image and scroll 100, tiles land at -924, 100
            // and 1124 until the screen width is passed.
            float startOffset = (int)scrollOffset.X % texture.Width;
            if (startOffset > 0.0f)
            {
                startOffset -= texture.Width;
            }

            for (int i = (int)startOffset; i < Main.ScreenSize.Width; i += texture.Width)
            {
                spriteBatch.Draw(texture, new Rectangle(i, (int)scrollOffset.Y, texture.Width, 1000), new Color(255, 255, 255, 255));
            }
        }

        public void DrawGrass(GameTime gameTime, SpriteBatch spriteBatch)
        {
            GameHelper.EnableAlphaDrawing(Main.Graphics.GraphicsDevice);
            grass.Draw(gameTime, spriteBatch);
        }
    }
}
