/*
 * Configures a particle system for a snow effect by filling in the base ParticleSystem's settings.
 * Flakes live about 31 seconds, drift slowly down under light gravity, grow as they age, and draw
 * as partly transparent white with additive blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using LGSE.Particles;


namespace AvatarOnslaught.Effects
{
    class SnowParticleSystem : ParticleSystem
    {
        public SnowParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Chrona";

            // With a 31-second lifetime many flakes are alive at once, and this caps how many.
            settings.MaxParticles = 3500;

            settings.Duration = TimeSpan.FromSeconds(31);

            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = .1f;

            settings.MinVerticalVelocity = -.1f;
            settings.MaxVerticalVelocity = -.25f;

            settings.Gravity = new Vector3(0, -.11f, 0);

            // Alpha between 80 and 200 leaves each flake partly see-through.
            settings.MinColor = new Color(255, 255, 255, 80);
            settings.MaxColor = new Color(255, 255, 255, 200);

            settings.MaxRotateSpeed = 1f;

            // Configure the particle size.
            settings.MinStartSize = .04f;
            settings.MaxStartSize = .08f;

            settings.MinEndSize = .1f;
            settings.MaxEndSize = .25f;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;
        }
    }
}
