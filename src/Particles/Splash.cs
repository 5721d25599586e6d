using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using LGSE.Particles;

namespace AvatarOnslaught.Particles
{
    /// <summary>
    /// A burst of white snow where a snowball lands: flakes fly out and up, then gravity pulls
    /// them down within about half a second.
    /// </summary>
    public class Splash : ParticleSystem
    {
        public Splash(Game game, ContentManager content)
            : base(game, content)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "Chrona";

            settings.MaxParticles = 400;

            settings.Duration = TimeSpan.FromSeconds(0.6);

            settings.DurationRandomness = 0.5f;

            settings.MinRotateSpeed = -2f;
            settings.MaxRotateSpeed = 2f;

            // A wide spread of sideways and upward speeds scatters each burst.
            settings.MinHorizontalVelocity = 0.5f;
            settings.MaxHorizontalVelocity = 1.5f;

            settings.MinVerticalVelocity = 1f;
            settings.MaxVerticalVelocity = 2f;

            // Strong downward gravity turns the upward burst into a fall.
            settings.Gravity = new Vector3(0, -6f, 0);

            settings.MinColor = new Color(255, 255, 255, 200);
            settings.MaxColor = new Color(255, 255, 255, 255);

            // Flakes shrink as they fall.
            settings.MinStartSize = 0.05f;
            settings.MaxStartSize = 0.1f;

            settings.MinEndSize = 0.02f;
            settings.MaxEndSize = 0.05f;

            // Additive blending, as the snow uses.
            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;
        }
    }
}
