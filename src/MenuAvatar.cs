using System;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarOnslaught
{
    /// <summary>
    /// An avatar standing in the menu scene, playing one built-in animation in a loop. Whoever
    /// owns it sets its AvatarDescription (MenuBackground the player's, Credits a random one).
    /// </summary>
    class MenuAvatar : AvatarBase
    {
        AvatarAnimationPreset preset;
        AvatarAnimation animation;

        public MenuAvatar()
            : this(AvatarAnimationPreset.Stand0)
        {
        }

        public MenuAvatar(AvatarAnimationPreset preset)
        {
            this.preset = preset;
            // Right of the menu text, in front of the menu camera, large enough to read from there.
            Position = new Vector3(8, 0, -10);
            Scale = 4.0f;
        }

        public override void LoadContent(Game game)
        {
            animation = new AvatarAnimation(preset);
            base.LoadContent(game);
        }

        /// <summary>
        /// Advances the animation, looping; the base then builds the world matrix.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            animation.Update(gameTime.ElapsedGameTime, true);

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws with the animation's pose. The first menu frame is drawn before
        /// MenuBackground's first Update sets the description, so then nothing is drawn.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            DrawPose(animation.BoneTransforms, animation.Expression);
        }
    }
}
