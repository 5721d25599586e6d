/*
 * Produces an avatar's bone pose from either a built-in AvatarAnimation or a
 * CustomAvatarAnimationPlayer, crossfading for 250 ms when Play switches to another animation.
 * Update advances the current animation, and the target one during a fade, then writes the pose
 * into a fixed bone array that BoneTransforms exposes read-only. While fading, each bone's
 * rotation is slerped and its translation lerped; once the fade completes the target becomes the
 * current animation. After either path, bones listed in the bone argument are overwritten from a
 * second pose. Play only starts the fade, so Update must keep running each frame to finish it.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using LGSE;
using LGSE.Helpers;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using CustomAvatarAnimation;

namespace AvatarOnslaught
{
        #region StandardAvatarBlendedAnimation class

        public class StandardAvatarBlendedAnimation
        {
            /// <summary>
            /// Wraps avatarBones once, so callers holding BoneTransforms see each update written in
            /// place.
            /// </summary>
            ReadOnlyCollection<Matrix> boneTransforms;
            Matrix[] avatarBones = new Matrix[AvatarRenderer.BoneCount];
            TimeSpan blendCurrentTime;
            TimeSpan blendTotalTime = TimeSpan.FromMilliseconds(250);
            AvatarAnimation currentAnimation;
            CustomAvatarAnimationPlayer currentCustomAnimation;

            AvatarAnimation targetAnimation;
            CustomAvatarAnimationPlayer targetCustomAnimation;
            /// <summary>
            /// These two flags pick which field of each current/target pair is live: the
            /// AvatarAnimation one or the custom player.
            /// </summary>
            bool playingCustom;
            bool targetCustom;
            public bool LoopAnimation;


            /// <summary>
            /// Gets the latest bone transform matrices for this animation.
            /// </summary>
            public ReadOnlyCollection<Matrix> BoneTransforms
            {
                get { return boneTransforms; }
            }


            /// <summary>
            /// Gets the avatar expression produced by the current animation.
            /// </summary>
            public AvatarExpression Expression
            {
                get
                {
                    // A custom player has no expression, so a default AvatarExpression is returned
                    // for it.
                    if (playingCustom == true)
                        return new AvatarExpression();
                    else
                        return currentAnimation.Expression;
                }
            }


            /// <summary>
            /// Constructs a new BlendedAnimation instance.
            /// </summary>
            public StandardAvatarBlendedAnimation(AvatarAnimation startingAnimation, bool loop)
            {
                LoopAnimation = loop;
                currentAnimation = startingAnimation;
                // ReadOnlyCollection is a wrapper, not a copy, so later writes to avatarBones show
                // through.
                boneTransforms = new ReadOnlyCollection<Matrix>(avatarBones);
                playingCustom = false;
            }

            public StandardAvatarBlendedAnimation(CustomAvatarAnimationPlayer startingAnimation, bool loop)
            {
                LoopAnimation = loop;
                currentCustomAnimation = startingAnimation;
                boneTransforms = new ReadOnlyCollection<Matrix>(avatarBones);
                playingCustom = true;
            }


            /// <summary>
            /// Updates the current animations, blending the old state into the new one if
            /// a crossfade is in progress.
            /// </summary>
            public void Update(TimeSpan elapsedAnimationTime, IList<Matrix> dualAnim, List<int> bone)
            {
                // Update the current animation.
                if (playingCustom)
                    currentCustomAnimation.Update(elapsedAnimationTime, LoopAnimation);
                else
                    currentAnimation.Update(elapsedAnimationTime, LoopAnimation);

                // Only one of the two target fields is set while a fade runs, so both being null
                // means no fade is pending.
                if (targetAnimation == null && targetCustomAnimation == null)
                {
                    // If no animation is being faded in, just pass through the current bone transforms.
                    if (playingCustom)
                        currentCustomAnimation.BoneTransforms.CopyTo(avatarBones, 0);
                    else
                        currentAnimation.BoneTransforms.CopyTo(avatarBones, 0);

                    if (dualAnim != null)
                    {
                        // Each entry in bone is a bone index; dualAnim must hold a matrix at every
                        // listed index, and bone must be non-null whenever dualAnim is.
                        for (int i = 0; i < bone.Count; i++)
                        {
                            avatarBones[bone[i]] = dualAnim[bone[i]];
                        }
                    }
                }
                else
                {
                    // Update the target animation.
                    if (targetCustom)
                        targetCustomAnimation.Update(elapsedAnimationTime, LoopAnimation);
                    else
                        targetAnimation.Update(elapsedAnimationTime, LoopAnimation);

                    // Blend the current and target animations together.
                    IList<Matrix> currentBones;
                    if (playingCustom)
                        currentBones = currentCustomAnimation.BoneTransforms;
                    else
                        currentBones = currentAnimation.BoneTransforms;
                    IList<Matrix> targetBones;
                    if (targetCustom)
                        targetBones = targetCustomAnimation.BoneTransforms;
                    else
                        targetBones = targetAnimation.BoneTransforms;

                    blendCurrentTime += elapsedAnimationTime;

                    // Fade progress from 0 to 1: after 100 ms of a 250 ms fade this is 0.1 / 0.25
                    // = 0.4.
                    float blendAmount = (float)(blendCurrentTime.TotalSeconds / blendTotalTime.TotalSeconds);

                    // If we have blended all the way to the target, the fade is complete.
                    if (blendAmount >= 1)
                    {
                        // currentBones and targetBones were read before this swap, so the final
                        // blend below still mixes the old and new poses, now fully weighted to the
                        // target.
                        if (targetCustom)
                        {
                            currentCustomAnimation = targetCustomAnimation;
                            targetCustomAnimation = null;
                            targetAnimation = null;
                            playingCustom = true;
                            currentAnimation = null;
                        }
                        else
                        {
                            currentAnimation = targetAnimation;
                            targetAnimation = null;
                            targetCustomAnimation = null;
                            playingCustom = false;
                            currentCustomAnimation = null;
                        }

                        // Clamped so an update that overshoots the 250 ms lands exactly on the
                        // target pose instead of extrapolating past it.
                        blendAmount = 1;
                    }

                    // Blend the two animations.
                    for (int i = 0; i < avatarBones.Length; i++)
                    {
                        // Each bone is reduced to a rotation quaternion and a translation and
                        // rebuilt from only those two, so any scale in the source matrices is
                        // dropped.
                        Quaternion currentRotation = Quaternion.CreateFromRotationMatrix(currentBones[i]);
                        Quaternion targetRotation = Quaternion.CreateFromRotationMatrix(targetBones[i]);

                        Quaternion finalRotation;
                        // Slerp interpolates along the arc between the rotations, turning at a
                        // steady rate through the fade.
                        Quaternion.Slerp(ref currentRotation, ref targetRotation, blendAmount, out finalRotation);

                        Vector3 currentTranslation = currentBones[i].Translation;
                        Vector3 targetTranslation = targetBones[i].Translation;

                        Vector3 finalTranslation;
                        Vector3.Lerp(ref currentTranslation, ref targetTranslation, blendAmount, out finalTranslation);

                        avatarBones[i] = Matrix.CreateFromQuaternion(finalRotation) *
                                               Matrix.CreateTranslation(finalTranslation);
                    }
                    // Applied after blending, so the listed bones follow dualAnim even in the
                    // middle of a crossfade.
                    if (dualAnim != null)
                    {
                        for (int i = 0; i < bone.Count; i++)
                        {
                            avatarBones[bone[i]] = dualAnim[bone[i]];
                        }
                    }
                }
            }


            /// <summary>
            /// Starts fading in the specified animation.
            /// </summary>
            public void Play(AvatarAnimation nextAnimation)
            {
                // Replaying the current animation is ignored, but calling Play again with the
                // pending target restarts its fade from zero, and a new target during a fade
                // replaces the old one and blends from the current animation.
                if (currentAnimation == nextAnimation)
                    return;
                targetCustom = false;

                targetAnimation = nextAnimation;

                // The incoming animation always starts from its beginning, and the blend timer
                // restarts with it.
                targetAnimation.CurrentPosition = TimeSpan.Zero;

                blendCurrentTime = TimeSpan.Zero;
            }

            public void Play(CustomAvatarAnimationPlayer nextAnimation)
            {
                if (currentCustomAnimation == nextAnimation)
                    return;
                targetCustom = true;

                targetCustomAnimation = nextAnimation;

                // The custom target is likewise rewound and the fade timer reset, just as for a
                // built-in animation.
                targetCustomAnimation.CurrentPosition = TimeSpan.Zero;

                blendCurrentTime = TimeSpan.Zero;
            }
        }
        #endregion
}
