/*
 * Sets up a snow particle system by filling in the settings its ParticleSystem base asks for.
 * These are the texture, particle cap, sixteen-second lifetime, small drifting velocities, a
 * downward pull, semi-transparent white and additive blending.
 */
using System;
using LGSE.Particles;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;


namespace AvatarOnslaught.Effects
{
    class GameSnowParticleSystem : ParticleSystem
    {
        public GameSnowParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Chrona";
            
            settings.MaxParticles = 7500;

            settings.Duration = TimeSpan.FromSeconds(16);
            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 0.1f;

            settings.MinVerticalVelocity = -0.1f;
            settings.MaxVerticalVelocity = -0.25f;

             // Constant downward acceleration, added to each particle's starting vertical
             // velocity.
             settings.Gravity = new Vector3(0, -0.11f, 0);

             // Only alpha differs between the two colours, so flakes are pure white with an
             // opacity between 80 and 200 out of 255.
             settings.MinColor = new Color(255, 255, 255, 80);
             settings.MaxColor = new Color(255, 255, 255, 200);

            settings.MaxRotateSpeed = 1;

            settings.MinStartSize = 0.02f;
            settings.MaxStartSize = 0.04f;

            settings.MinEndSize = 0.05f;
            settings.MaxEndSize = 0.1f;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            // With a destination factor of One, each flake's colour, scaled by its alpha, is added
            // to what is already drawn, so overlapping flakes brighten instead of hiding each
            // other.
            settings.DestinationBlend = Blend.One;
        }
    }
}
