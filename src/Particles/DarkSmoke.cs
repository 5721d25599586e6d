/*
 * Fills in the ParticleSystem settings for dark grey puffs, sharing Smoke's texture, 200-particle
 * cap, spin and start and end sizes, but darker, slower to rise and longer-lived.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using LGSE.Particles;

namespace AvatarOnslaught.Particles
{
    /// <summary>
    /// Dark, heavier smoke that rises more slowly than Smoke and lingers a little longer.
    /// </summary>
    public class DarkSmoke : ParticleSystem
    {
        public DarkSmoke(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Particles/Smoke";

            settings.MaxParticles = 200;

            // Each puff lives 3 seconds, against 2 for Smoke.
            settings.Duration = TimeSpan.FromSeconds(3);

            settings.DurationRandomness = 0.5f;

            settings.MinRotateSpeed = -1f;
            settings.MaxRotateSpeed = 1f;

            settings.MinHorizontalVelocity = 0f;
            settings.MaxHorizontalVelocity = 0.2f;

            // Upward speeds of 0.2 to 0.4 and an upward gravity of 0.2 are each two thirds of
            // Smoke's values, so these puffs climb more slowly.
            settings.MinVerticalVelocity = 0.2f;
            settings.MaxVerticalVelocity = 0.4f;

            settings.Gravity = new Vector3(0, 0.2f, 0);

            // Grey levels of 40 to 70, where Smoke uses 150 to 190. Alpha of 200 to 230 keeps the
            // puffs mostly opaque.
            settings.MinColor = new Color(40, 40, 40, 200);
            settings.MaxColor = new Color(70, 70, 70, 230);

            settings.MinStartSize = 0.4f;
            settings.MaxStartSize = 0.6f;

            settings.MinEndSize = 1.5f;
            settings.MaxEndSize = 2.0f;

            // Alpha blending: additive blending would make dark colours invisible.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.InverseSourceAlpha;
        }
    }
}
