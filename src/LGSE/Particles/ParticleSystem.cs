using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using LGSE.Helpers;

namespace LGSE.Particles
{
    /// <summary>
    /// A set of particles that are born with AddParticle, move and grow for their lifetime, and
    /// are then retired. Derived classes describe them in InitializeSettings. The component's
    /// Update moves them; its Draw does nothing, and the owner draws them with SetCamera and
    /// CustomDraw at the point of its scene where they belong.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        /// <summary>
        /// One live particle.
        /// </summary>
        struct Particle
        {
            public Vector3 Position;
            public Vector3 Velocity;
            public Color Color;
            /// <summary>
            /// Seconds since birth.
            /// </summary>
            public float Age;
            /// <summary>
            /// Seconds it lives.
            /// </summary>
            public float Life;
            public float StartSize;
            public float EndSize;
            public float Rotation;
            public float RotateSpeed;
        }

        ParticleSettings settings = new ParticleSettings();
        ContentManager content;

        Texture2D texture;
        SpriteBatch spriteBatch;

        /// <summary>
        /// The live particles are the first particleCount entries.
        /// </summary>
        Particle[] particles;
        int particleCount;

        Matrix view = Matrix.Identity;
        Matrix projection = Matrix.Identity;

        protected ParticleSystem(Game game, ContentManager content)
            : base(game)
        {
            this.content = content;
        }

        /// <summary>
        /// Fills settings for this kind of particle.
        /// </summary>
        protected abstract void InitializeSettings(ParticleSettings settings);

        public override void Initialize()
        {
            InitializeSettings(settings);

            particles = new Particle[settings.MaxParticles];

            base.Initialize();
        }

        protected override void LoadContent()
        {
            texture = content.Load<Texture2D>(settings.TextureName);
            spriteBatch = new SpriteBatch(GraphicsDevice);

            base.LoadContent();
        }

        /// <summary>
        /// Ages and moves every particle, and retires those past their life.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            int i = 0;
            while (i < particleCount)
            {
                particles[i].Age += elapsed;

                if (particles[i].Age >= particles[i].Life)
                {
                    // The last live particle takes the retired one's place.
                    particleCount--;
                    particles[i] = particles[particleCount];
                    continue;
                }

                particles[i].Velocity += settings.Gravity * elapsed;
                particles[i].Position += particles[i].Velocity * elapsed;
                particles[i].Rotation += particles[i].RotateSpeed * elapsed;

                i++;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Adds a particle at position moving with velocity, plus the settings' random
        /// horizontal and vertical speed. Nothing is added while MaxParticles are alive.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity)
        {
            if (particleCount >= particles.Length)
            {
                return;
            }

            Random random = GameHelper.Random;

            float horizontalVelocity = MathHelper.Lerp(settings.MinHorizontalVelocity, settings.MaxHorizontalVelocity, (float)random.NextDouble());
            double horizontalAngle = random.NextDouble() * MathHelper.TwoPi;

            velocity.X += horizontalVelocity * (float)Math.Cos(horizontalAngle);
            velocity.Z += horizontalVelocity * (float)Math.Sin(horizontalAngle);
            velocity.Y += MathHelper.Lerp(settings.MinVerticalVelocity, settings.MaxVerticalVelocity, (float)random.NextDouble());

            float colourAmount = (float)random.NextDouble();

            Particle particle = new Particle();
            particle.Position = position;
            particle.Velocity = velocity;
            particle.Color = new Color(
                (byte)MathHelper.Lerp(settings.MinColor.R, settings.MaxColor.R, colourAmount),
                (byte)MathHelper.Lerp(settings.MinColor.G, settings.MaxColor.G, colourAmount),
                (byte)MathHelper.Lerp(settings.MinColor.B, settings.MaxColor.B, colourAmount),
                (byte)MathHelper.Lerp(settings.MinColor.A, settings.MaxColor.A, colourAmount));
            particle.Age = 0f;
            particle.Life = (float)settings.Duration.TotalSeconds / (1f + settings.DurationRandomness * (float)random.NextDouble());
            particle.StartSize = MathHelper.Lerp(settings.MinStartSize, settings.MaxStartSize, (float)random.NextDouble());
            particle.EndSize = MathHelper.Lerp(settings.MinEndSize, settings.MaxEndSize, (float)random.NextDouble());
            particle.Rotation = 0f;
            particle.RotateSpeed = MathHelper.Lerp(settings.MinRotateSpeed, settings.MaxRotateSpeed, (float)random.NextDouble());

            particles[particleCount] = particle;
            particleCount++;
        }

        /// <summary>
        /// The camera CustomDraw projects the particles with.
        /// </summary>
        public void SetCamera(Matrix view, Matrix projection)
        {
            this.view = view;
            this.projection = projection;
        }

        /// <summary>
        /// Draws the live particles as sprites facing the screen, with their own SpriteBatch, so
        /// it must be called outside any Begin. The render states are put back afterwards.
        /// </summary>
        public void CustomDraw(GameTime gameTime)
        {
            Viewport viewport = GraphicsDevice.Viewport;
            Vector2 origin = new Vector2(texture.Width / 2f, texture.Height / 2f);

            SpriteBlendMode blendMode = SpriteBlendMode.AlphaBlend;
            if (settings.DestinationBlend == Blend.One)
            {
                blendMode = SpriteBlendMode.Additive;
            }

            spriteBatch.Begin(blendMode, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            for (int i = 0; i < particleCount; i++)
            {
                // Distance in front of the camera. Particles behind it are not drawn.
                float depth = -Vector3.Transform(particles[i].Position, view).Z;
                if (depth <= 0f)
                {
                    continue;
                }

                Vector3 screen = viewport.Project(particles[i].Position, projection, view, Matrix.Identity);
                if (screen.Z > 1f)
                {
                    continue;
                }

                // World size to pixels: the projection's vertical scale over the distance, across
                // half the viewport's height.
                float size = MathHelper.Lerp(particles[i].StartSize, particles[i].EndSize, particles[i].Age / particles[i].Life);
                float pixels = size * projection.M22 * viewport.Height / (2f * depth);

                spriteBatch.Draw(texture, new Vector2(screen.X, screen.Y), null, particles[i].Color,
                    particles[i].Rotation, origin, pixels / texture.Height, SpriteEffects.None, 0f);
            }

            spriteBatch.End();
        }
    }
}
