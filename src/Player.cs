/*
 * Player avatar driven by the controlling player's gamepad: the left stick strafes along X within
 * fixed limits with the camera following. The right trigger throws projectiles from a fixed pool,
 * limited by a fire rate, a cartridge size and a reload delay, all shortened by LevelUps.
 * Animation blends a strafe pose with a throw pose on the upper body, and the resulting bone
 * positions place a projectile in the right hand. Update runs input, projectiles, animation,
 * movement and hit box in that order, while UpdateReload must be called separately each frame for
 * reloading to finish.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LGSE;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace AvatarOnslaught
{
    class Player:AvatarBase
    {
        public int Lives = 3;
        public int Score = 0;
        public int Multiplier = 1;

        Animation topAnimation = Animation.StrafeLeft;

        AvatarBlendedAnimation blended;
        /// <summary>
        /// Indexed by the Animation values; LoadContent fills it with four players.
        /// </summary>
        CustomAvatarAnimation.CustomAvatarAnimationPlayer[] customAnimations;

        /// <summary>
        /// Fixed pool of 25 projectiles; Shoot reuses the first one not in flight, so at most 25
        /// can be airborne.
        /// </summary>
        Bullet[] bullets = new Bullet[25];
        Bullet bulletInHand;

        public BoundingBox HitBox = new BoundingBox();

        public int Shots;
        public int Hits;
        /// <summary>
        /// Throws since the last reload; Shoot starts a reload when this reaches the cartridge
        /// capacity.
        /// </summary>
        public int BulletNum = 0;
        public int CartridgeSize = 10;
        public bool reloading = false;
        
        List<Matrix> bonesWorldSpace;

        ModelEntity target;

        /// <summary>
        /// Seconds since the last throw, compared with the fire-rate cooldown in UpdateInput.
        /// </summary>
        float timeBetweenShots = 0f;
        public float RateOfFire = 0.5f;

        float reloadTime = 0f;
        public float ReloadTime = 2.3f;

        ModelEntity shadowModel = new ModelEntity("Effects/ShadowPlane");
        SoundEffectInstance[] sfxThrow = new SoundEffectInstance[6];
        
        private void LoadCustomAnimation(int animationID, string assetName, Game game)
        {
            var data = game.Content.Load<CustomAvatarAnimation.CustomAvatarAnimationData>("Players/" + assetName);
            customAnimations[animationID] = new CustomAvatarAnimation.CustomAvatarAnimationPlayer(data.Name, data.Length, data.Keyframes);
        }

        TimeSpan timeSpan;

        bool loadAvatar = false;
        int aPressCount = 0;

        public override void LoadContent(Game game)
        {
            customAnimations = new CustomAvatarAnimation.CustomAvatarAnimationPlayer[4];

            LoadCustomAnimation((int)Animation.Throw, "Throw", game);
            LoadCustomAnimation((int)Animation.StrafeLeft, "Strafe Left", game);
            LoadCustomAnimation((int)Animation.StrafeRight, "Strafe Right", game);
            LoadCustomAnimation((int)Animation.Faint, "Faint", game);

            blended = new AvatarBlendedAnimation(customAnimations[(int)Animation.StrafeRight], true);

            for (int i = 0; i < bullets.Length; i++)
            {
                bullets[i] = new Bullet();
                bullets[i].LoadContent(game);
                bullets[i].enemyBullet = false;
            }
            bulletInHand = new Bullet();
            bulletInHand.LoadContent(game);
            bulletInHand.isInHand = true;

            shadowModel.LoadContent(game);
            shadowModel.Scale = 5.0f;

            bonesWorldSpace = new List<Matrix>(AvatarRenderer.BoneCount);
            
            for (int i = 0; i < AvatarRenderer.BoneCount; i++)
            {
                bonesWorldSpace.Add(Matrix.Identity);
            }

            //Audio
            for (int i = 0; i < sfxThrow.Length; i++)
            {
                // Loads SFX/Throw1 to SFX/Throw6, one playable instance each, so Shoot can pick
                // one at random.
                SoundEffect sfx = game.Content.Load<SoundEffect>("SFX/Throw" + (i + 1));
                sfxThrow[i] = sfx.CreateInstance();
            }
            
            target = new ModelEntity("Weapons/Target");
            target.LoadContent(game);
            base.LoadContent(game);
        }

        /// <summary>
        /// Deactivates the first in-flight projectile whose box touches bb and reports a hit; at
        /// most one projectile is used up per call, and false means none touched it.
        /// </summary>
        public bool CollideWithBullet(BoundingBox bb)
        {
            for (int i = 0; i < bullets.Length; i++)
            {
                if (bullets[i].isShooting)
                {
                    if (bullets[i].boundingBox.Intersects(bb))
                    {
                        bullets[i].isShooting = false;

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Restores lives, score, multiplier and ammo and clears every projectile; Shots, Hits and
        /// the fire cooldown keep their values.
        /// </summary>
        public void Reset()
        {
            Lives = 3;
            Score = 0;
            Multiplier = 1;
            BulletNum = 0;
            reloading = false;
            reloadTime = 0f;
            for (int i = 0; i < bullets.Length; i++)
            {
                bullets[i].Reset();
            }
        }

        protected override void UpdateInput(GameTime gameTime)
        {
            // First check: a fresh pull that crosses 0.25 this frame throws if the cooldown has
            // passed.
            if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].Triggers.Right > 0.25f)
            {
                // Cooldown is RateOfFire minus 0.05 per LevelUps.RateOfFire level; at level 2 that
                // is 0.5 - 0.1 = 0.4 seconds.
                if (Main.Input.LastGamePadStates[(int)GameHelper.ControllingPlayer].Triggers.Right < 0.25f && timeBetweenShots >= RateOfFire - (0.05 * LevelUps.RateOfFire))
                {
                    Shoot(gameTime);
                }
            }

            timeBetweenShots += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Second check: holding the trigger keeps throwing at the cooldown rate; a throw in
            // the first check has just zeroed the timer, so the second fires in the same frame
            // only if one frame lasts longer than the cooldown.
            if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].Triggers.Right > 0.25f)
            {
                if (timeBetweenShots >= RateOfFire - (0.05 * LevelUps.RateOfFire))
                {
                    Shoot(gameTime);
                }
            }

            // B starts a reload at any time, even with a partly used cartridge.
            if (Main.Input.IsNewButtonPress(Buttons.B, GameHelper.ControllingPlayer))
            {
                reloading = true;
            }
            base.UpdateInput(gameTime);
        }

        private void Shoot(GameTime gameTime)
        {
            // While reloading, nothing is thrown and the cooldown timer is not reset.
            if (reloading)
            {
                return;
            }
            // If all 25 projectiles are in flight, the loop ends without throwing.
            for (int i = 0; i < bullets.Length; i++)
            {
                if (!bullets[i].isShooting)
                {
                    // Launched from a small offset to the right of the player's position.
                    bullets[i].Shoot(Position + new Vector3(0.15f, 0.0f,0.0f), true);
                    Shots++;
                    timeBetweenShots = 0;

                    BulletNum += 1;

                    Main.Rumble = new Vector2(0.55f, 0.45f);

                    topAnimation = Animation.Throw;
                    // Rewinding the throw animation makes Update blend it into the upper body
                    // until it reaches its end.
                    customAnimations[(int)Animation.Throw].CurrentPosition = TimeSpan.Zero;

                    if (Settings.SFX)
                    {
                        sfxThrow[GameHelper.Random.Next(sfxThrow.Length)].Play();
                    }
                    // Capacity is CartridgeSize plus 2 per LevelUps.Ammo level; at level 1 the
                    // twelfth throw starts a reload.
                    if (BulletNum >= CartridgeSize + (2 * LevelUps.Ammo))
                    {
                        reloading = true;
                        return;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Counts reload time only while reloading; when it reaches ReloadTime minus 0.25 s per
        /// LevelUps.ReloadTime level (2.3 - 0.5 = 1.8 s at level 2), the cartridge is refilled.
        /// </summary>
        public void UpdateReload(GameTime gameTime)
        {
            if (reloading)
            {
                reloadTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (reloadTime >= ReloadTime - (0.25*LevelUps.ReloadTime))
                {
                    reloadTime = 0f;
                    BulletNum = 0;
                    reloading = false;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            target.Scale = 1f;
            target.Position = Position + new Vector3(0.16f, 0.15f, -2.3f);
            target.Update(gameTime);

            if (!loadAvatar)
            {
                loadAvatar = true;
                // Assigned only when it differs, so a matching description is not set again.
                if (AvatarDescription != Gamer.SignedInGamers[GameHelper.ControllingPlayer.Value].Avatar)
                {
                    AvatarDescription = Gamer.SignedInGamers[GameHelper.ControllingPlayer.Value].Avatar;
                }
            }

            UpdateInput(gameTime);

            for (int i = 0; i < bullets.Length; i++)
            {
                bullets[i].Update(gameTime);
            }

            // A stick beyond ±0.1 switches the strafe pose; inside that dead zone the last pose
            // and topAnimation stay.
            if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.X > 0.1f)
            {
                blended.Play(customAnimations[(int)Animation.StrafeRight], true);
                topAnimation = Animation.StrafeRight;
            }
            if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.X < -0.1f)
            {
                topAnimation = Animation.StrafeLeft;
                blended.Play(customAnimations[(int)Animation.StrafeLeft], true);
            }

            // Clamps X to [-3.5, 5.204035] before the camera copies it; this frame's stick
            // movement is added later in Update and is clamped on the next call.
            if (Position.X < -3.5f)
            {
                Position.X = -3.5f;
            }
            if (Position.X > 5.204035f)
            {
                Position.X = 5.204035f;
            }
            Main.Camera.Position.X = Position.X;

            //Animation
            if (avatarRenderer.IsLoaded)
            {
                avatarRenderer.World = WorldMatrix;
                avatarRenderer.Projection = Main.Camera.ProjectionMatrix;
                avatarRenderer.View = Main.Camera.ViewMatrix;

                //Update the animation for time passed.
                TimeSpan newTimeSpan = gameTime.ElapsedGameTime;
                // Every case except Faint advances the throw player at three times real time
                // without looping; a 16.7 ms frame moves it 50 ms.
                switch (topAnimation)
                {
                    case Animation.Throw:
                        newTimeSpan = new TimeSpan(newTimeSpan.Ticks * 3);
                        customAnimations[(int)Animation.Throw].Update(newTimeSpan, false);
                        break;
                    case Animation.StrafeLeft:
                        newTimeSpan = new TimeSpan(newTimeSpan.Ticks * 3);
                        customAnimations[(int)Animation.Throw].Update(newTimeSpan, false);
                        break;
                    case Animation.StrafeRight:
                        newTimeSpan = new TimeSpan(newTimeSpan.Ticks * 3);
                        customAnimations[(int)Animation.Throw].Update(newTimeSpan, false);
                        break;
                    case Animation.Faint:
                        break;
                    default:
                        break;
                }
                //Upper body
                if (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.X < 0.0f)
                {
                    // Strafe playback speed is twice the stick's absolute deflection: full tilt
                    // doubles it, half tilt plays at real time, and a centred stick freezes the
                    // pose.
                    timeSpan = new TimeSpan((long)(gameTime.ElapsedGameTime.Ticks * ((Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.X * -1.0f) * 2.00f)));
                }
                else
                {
                    timeSpan = new TimeSpan((long)(gameTime.ElapsedGameTime.Ticks * (Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.X * 2.00f)));
                }
                
                // While the throw player's position differs from its length, the bones from
                // BackLower outward take the throw pose; afterwards they take topAnimation's pose
                // over the strafe.
                if (customAnimations[(int)Animation.Throw].CurrentPosition != customAnimations[(int)Animation.Throw].Length)
                {
                    blended.Update(timeSpan, customAnimations[(int)Animation.Throw].BoneTransforms, FindInfluencedBones(AvatarBone.BackLower, avatarRenderer.ParentBones));
                }
                else
                {
                    blended.Update(timeSpan, customAnimations[(int)topAnimation].BoneTransforms, FindInfluencedBones(AvatarBone.BackLower, avatarRenderer.ParentBones));
                }

                //Update the bone transforms for the previous and blended animation.
                BonesToWorldSpace(avatarRenderer, blended.BoneTransforms, bonesWorldSpace);

                //Set the position of the gun bone or whichever you want to the bullet too.
                if (!reloading)
                {
                    bulletInHand.Color = Main.NextColor;
                    bulletInHand.Update(gameTime);
                    // Places the hand projectile at the right-hand bone's world transform, then
                    // nudges it by a small offset along world axes, since the translation is
                    // multiplied after the bone matrix.
                    bulletInHand.offsetMatrix = bonesWorldSpace[(int)AvatarBone.HandRight] * Matrix.CreateTranslation(new Vector3(-0.025f, -0.075f, -0.03f));
                }
            }
            // Speed is stick X times (2.5 + RunningSpeed / 2.2) units per second; at full tilt
            // with RunningSpeed 1 that is about 2.95.
            Position.X += Main.Input.CurrentGamePadStates[(int)GameHelper.ControllingPlayer].ThumbSticks.Left.X * (float)gameTime.ElapsedGameTime.TotalSeconds * (2.5f + LevelUps.RunningSpeed / 2.2f);
            WorldMatrix = Matrix.CreateScale(Scale) * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(Rotation.Y), MathHelper.ToRadians(Rotation.X), MathHelper.ToRadians(Rotation.Z))
                       * Matrix.CreateTranslation(Position);
            // Hit box from two local corners of the body, sorted into min and max after
            // transforming by the new WorldMatrix.
            HitBox = recalculateBoundingBox(new Vector3(-0.18f, 0.00f, 0.2f), new Vector3(0.18f, 1.2f, -0.25608954f));
            shadowModel.Position = Position;
            // The shadow follows the player's X and Z but stays at height 0.01.
            shadowModel.Position.Y = 0.01f;
            shadowModel.Update(gameTime);
        }

        /// <summary>
        /// Collects the given bone and every bone below it by walking later indices and adding any
        /// whose parent is already collected. This finds all descendants only if each bone's parent
        /// has a lower index than the bone itself.
        /// </summary>
        List<int> FindInfluencedBones(AvatarBone avatarBone, ReadOnlyCollection<int> parentBones)
        {
            List<int> influencedBones = new List<int>();
            influencedBones.Add((int)avatarBone);
            for (int i = influencedBones[0] + 1; i < parentBones.Count; i++)
            {
                if (influencedBones.Contains(parentBones[i]))
                {
                    influencedBones.Add(i);
                }
            }
            return influencedBones;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            for (int i = 0; i < bullets.Length; i++)
            {
                bullets[i].Draw(gameTime, spriteBatch);
            }
            // The hand projectile is hidden while reloading, matching Update, which stops moving
            // it then.
            if (!reloading)
            {
                bulletInHand.Draw(gameTime, spriteBatch);
            }
            if (isVisible)
            {
                if (avatarRenderer.IsLoaded)
                {
                    // Counts new A presses from any player, and only while the avatar is visible
                    // and loaded.
                    if (Main.Input.IsNewButtonPress(Buttons.A, null))
                    {
                        aPressCount++;
                    }
                    avatarRenderer.AmbientLightColor = new Vector3(AmbientColour);
                    avatarRenderer.Draw(blended.BoneTransforms, blended.Expression);
                }

                GameHelper.EnableAlphaDrawing(Main.Graphics.GraphicsDevice);
                shadowModel.Draw(gameTime, spriteBatch);

                target.Draw(gameTime, spriteBatch);
            }
        }

        /// <summary>
        /// Returns the axis-aligned box of two points after transforming them by WorldMatrix.
        /// corner1 takes the smaller value on each axis and corner2 the larger, using the saved
        /// copy because corner1 is overwritten first.
        /// </summary>
        protected BoundingBox recalculateBoundingBox(Vector3 point1, Vector3 point2)
        {
            Vector3 corner1 = Vector3.Transform(point1, WorldMatrix);
            Vector3 corner2 = Vector3.Transform(point2, WorldMatrix);
            Vector3 savedCorner1 = corner1;

            if (corner2.X < corner1.X)
            {
                corner1.X = corner2.X;
            }
            if (corner2.Y < corner1.Y)
            {
                corner1.Y = corner2.Y;
            }
            if (corner2.Z < corner1.Z)
            {
                corner1.Z = corner2.Z;
            }
            if (corner2.X < savedCorner1.X)
            {
                corner2.X = savedCorner1.X;
            }
            if (corner2.Y < savedCorner1.Y)
            {
                corner2.Y = savedCorner1.Y;
            }
            if (corner2.Z < savedCorner1.Z)
            {
                corner2.Z = savedCorner1.Z;
            }
            return new BoundingBox(corner1, corner2);
        }

        /// <summary>
        /// Builds each bone's world matrix as animated local transform times bind pose times its
        /// parent's world matrix, with renderer.World for a bone whose parent is -1. Parents must
        /// come before children in index order so their result is ready when read.
        /// </summary>
        private static void BonesToWorldSpace(AvatarRenderer renderer, ReadOnlyCollection<Matrix> bones, List<Matrix> boneToUpdate)
        {
            IList<Matrix> bindPose = renderer.BindPose;
            IList<Matrix> skeletonBones = bones;
            IList<int> parentBones = renderer.ParentBones;
            for (int i = 0; i < AvatarRenderer.BoneCount; i++)
            {
                Matrix parentBone = parentBones[i] == -1 ? renderer.World : boneToUpdate[parentBones[i]];
                boneToUpdate[i] = Matrix.Multiply(Matrix.Multiply(skeletonBones[i], bindPose[i]), parentBone);
            }
        }
    }
}
