using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LGSE.Particles
{
    /// <summary>
    /// How the particles of one system look and move. Each ParticleSystem fills these in its
    /// InitializeSettings. Velocities are in world units per second, sizes in world units, and
    /// each random value is picked between its Min and Max (either may be the larger).
    /// </summary>
    public class ParticleSettings
    {
        /// <summary>
        /// Texture asset drawn for every particle.
        /// </summary>
        public string TextureName;

        /// <summary>
        /// Most particles alive at once. AddParticle does nothing while this many are alive.
        /// </summary>
        public int MaxParticles = 100;

        /// <summary>
        /// The longest a particle lives.
        /// </summary>
        public TimeSpan Duration = TimeSpan.FromSeconds(1);

        /// <summary>
        /// 0 gives every particle the full Duration. Above 0, a particle lives Duration divided
        /// by a random number between 1 and 1 + DurationRandomness, so with 1 it lives between
        /// half and all of Duration.
        /// </summary>
        public float DurationRandomness;

        /// <summary>
        /// Spin in radians per second.
        /// </summary>
        public float MinRotateSpeed;
        public float MaxRotateSpeed;

        /// <summary>
        /// Speed added along a random direction on the ground plane.
        /// </summary>
        public float MinHorizontalVelocity;
        public float MaxHorizontalVelocity;

        /// <summary>
        /// Speed added along Y.
        /// </summary>
        public float MinVerticalVelocity;
        public float MaxVerticalVelocity;

        /// <summary>
        /// Added to every particle's velocity each second.
        /// </summary>
        public Vector3 Gravity;

        public Color MinColor = Color.White;
        public Color MaxColor = Color.White;

        /// <summary>
        /// A particle's size goes from its start size at birth to its end size at death.
        /// </summary>
        public float MinStartSize = 1f;
        public float MaxStartSize = 1f;
        public float MinEndSize = 1f;
        public float MaxEndSize = 1f;

        /// <summary>
        /// DestinationBlend One draws the particles additively; anything else alpha blends them.
        /// </summary>
        public Blend SourceBlend = Blend.SourceAlpha;
        public Blend DestinationBlend = Blend.InverseSourceAlpha;
    }
}
