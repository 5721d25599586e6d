/*
 * Configures a smoke particle system: at most 15 sprites, each living about 9 seconds, drift
 * slowly upward while growing from size 1 to 10, and are drawn with additive blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using LGSE.Particles;

namespace AvatarOnslaught
{
    public class Fog : ParticleSystem
    {
        public Fog(Game game, ContentManager content)
            : base(game, content)
        {
        }
        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Particles/Smoke";

            settings.MaxParticles = 15;

            settings.Duration = TimeSpan.FromSeconds(9);

            settings.DurationRandomness = 0.1f;

            settings.MinRotateSpeed = 0f;
            settings.MaxRotateSpeed = 0.5f;

            settings.MinHorizontalVelocity = 0f;
            settings.MaxHorizontalVelocity = 0.07f;

            settings.MinVerticalVelocity = 0.04f;
            settings.MaxVerticalVelocity = 0.09f;

            // Positive Y gravity pushes particles upward, adding to their small upward starting
            // velocity.
            settings.Gravity = new Vector3(0, 0.15f, 0);

            // Alpha stays between 200 and 205. With SourceAlpha and One, each pixel adds the
            // texture color scaled by that alpha to what is already drawn.
            settings.MinColor = new Color(255, 255, 255, 200);
            settings.MaxColor = new Color(255, 255, 255, 205);

            settings.MinStartSize = 1;
            settings.MaxStartSize = 1;

            settings.MinEndSize = 10;
            settings.MaxEndSize = 10;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;
        }
    }
}
