using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using LGSE.Particles;

namespace AvatarOnslaught.Particles
{
    /// <summary>
    /// Grey smoke puffs that rise, spread and fade in about two seconds.
    /// </summary>
    public class Smoke : ParticleSystem
    {
        public Smoke(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Particles/Smoke";

            settings.MaxParticles = 200;

            settings.Duration = TimeSpan.FromSeconds(2);

            settings.DurationRandomness = 0.5f;

            settings.MinRotateSpeed = -1f;
            settings.MaxRotateSpeed = 1f;

            settings.MinHorizontalVelocity = 0f;
            settings.MaxHorizontalVelocity = 0.3f;

            settings.MinVerticalVelocity = 0.3f;
            settings.MaxVerticalVelocity = 0.6f;

            // A positive Y gravity keeps the smoke rising faster as it goes, as with the fog.
            settings.Gravity = new Vector3(0, 0.3f, 0);

            settings.MinColor = new Color(150, 150, 150, 200);
            settings.MaxColor = new Color(190, 190, 190, 230);

            // Each puff grows from about half a unit to about two.
            settings.MinStartSize = 0.4f;
            settings.MaxStartSize = 0.6f;

            settings.MinEndSize = 1.5f;
            settings.MaxEndSize = 2.0f;

            // Alpha blending, so the grey covers what is behind it instead of brightening it.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.InverseSourceAlpha;
        }
    }
}
