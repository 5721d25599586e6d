/*
 * Drives one avatar's pose from one of three animation sources (an AvatarAnimation, an
 * AvatarAnimationEx or a CustomAvatarAnimationPlayer) and cross-fades to a newly requested source
 * over 200 ms. Play only stages a target, rewinds it and resets the blend clock. Update advances
 * the current source and any target, slerps rotations and lerps translations bone by bone into one
 * shared array, and promotes the target once the fade completes. Callers read that array through a
 * read-only wrapper made at construction, so each new pose shows without fetching again.
 * UpdateHead edits a bone in the same array, so it must follow Update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using CustomAvatarAnimation;
using LGSE;

namespace AvatarOnslaught
{
    public class AvatarBlendedAnimation
    {
        /// <summary>
        /// Tags which family of fields (plain, Ex or custom) holds an animation, so one switch can
        /// pick the right field.
        /// </summary>
        enum animType { Anim, AnimEx, Custom };
        /// <summary>
        /// Selects which current* field Update and Expression read; after a fade completes, the
        /// other two current fields are set to null.
        /// </summary>
        animType AnimType;
        /// <summary>
        /// Set by Play to name the target field Update blends toward; it is only read while at
        /// least one target field is non-null, so its stale value after promotion is harmless.
        /// </summary>
        animType TargetAnimType;
        /// <summary>
        /// Last id given to an id-taking Play; starting at -1 lets the first call with any other id
        /// through, while repeated calls with the same id are ignored even if the animation
        /// differs.
        /// </summary>
        int Id = -1;
        public bool LoopAnimation { get; set; }
        /// <summary>
        /// Becomes true only when looping is off and the active animation's position equals its
        /// Length exactly; Update never clears it, only Play does when it stages a new target.
        /// </summary>
        public bool isEndOfAnimation { get; set; }
        /// <summary>
        /// Output pose, one matrix per avatar bone, rewritten by every Update; the blend loop walks
        /// its full length, so every source must supply at least that many transforms.
        /// </summary>
        Matrix[] avatarBones = new Matrix[AvatarRenderer.BoneCount];
        /// <summary>
        /// Wraps avatarBones without copying, so writes to the array show through BoneTransforms.
        /// </summary>
        ReadOnlyCollection<Matrix> boneTransforms;
        public ReadOnlyCollection<Matrix> BoneTransforms
        {
            get
            {
                return boneTransforms;
            }
        }
        AvatarAnimation currentAnimation;
        AvatarAnimationEx currentAnimationEx;
        CustomAvatarAnimationPlayer currentCustomAnimation;
        /// <summary>
        /// Only a plain AvatarAnimation supplies a facial expression; the other kinds return a
        /// default one. During a fade it reports the current source, not the target.
        /// </summary>
        public AvatarExpression Expression
        {
            get
            {
                switch (AnimType)
                {
                    case animType.Anim:
                        return currentAnimation.Expression;
                    case animType.AnimEx:
                        return new AvatarExpression();
                    case animType.Custom:
                        return new AvatarExpression();
                    default:
                        return new AvatarExpression();
                }
            }
        }
        /// <summary>
        /// A non-null target field means a fade is in progress; Update nulls all three when the
        /// fade completes.
        /// </summary>
        AvatarAnimation targetAnimation;
        AvatarAnimationEx targetAnimationEx;
        CustomAvatarAnimationPlayer targetCustomAnimation;
        /// <summary>
        /// Time spent in the current fade; Play resets it to zero and Update adds each frame's
        /// elapsed time.
        /// </summary>
        TimeSpan blendCurrentTime;
        /// <summary>
        /// Fade length of 200 ms: after 100 ms of updates the blend weight is 0.5, and at 200 ms or
        /// more the target takes over.
        /// </summary>
        TimeSpan blendTotalTime = new TimeSpan(0, 0, 0, 0, 200);

        /// <summary>
        /// With no target staged, the first Update copies this animation's pose straight into the
        /// output.
        /// </summary>
        public AvatarBlendedAnimation(AvatarAnimation startingAnimation, bool loop)
        {
            LoopAnimation = loop;
            currentAnimation = startingAnimation;
            boneTransforms = new ReadOnlyCollection<Matrix>(avatarBones);
            AnimType = animType.Anim;
        }

        public AvatarBlendedAnimation(AvatarAnimationEx startingAnimation, bool loop)
        {
            LoopAnimation = loop;
            currentAnimationEx = startingAnimation;
            boneTransforms = new ReadOnlyCollection<Matrix>(avatarBones);
            AnimType = animType.AnimEx;
        }

        public AvatarBlendedAnimation(CustomAvatarAnimationPlayer startingAnimation, bool loop)
        {
            LoopAnimation = loop;
            currentCustomAnimation = startingAnimation;
            boneTransforms = new ReadOnlyCollection<Matrix>(avatarBones);
            AnimType = animType.Custom;
        }

        /// <summary>
        /// The angles are in degrees, clamped to a head range: yaw ±68, pitch -38..40, roll ±25.
        /// Bone 19's rotation is overwritten and its translation kept, so this must run after
        /// Update or the next Update will replace it.
        /// </summary>
        public void UpdateHead(Vector3 pos)
        {
            pos.X = MathHelper.Clamp(pos.X, -68, 68);
            pos.Y = MathHelper.Clamp(pos.Y, -38, 40);
            pos.Z = MathHelper.Clamp(pos.Z, -25, 25);


            // X is used as yaw, Y as pitch and Z as roll, each converted from degrees to radians.
            Matrix rot = Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(pos.X),
                         MathHelper.ToRadians(pos.Y),
                         MathHelper.ToRadians(pos.Z));

            // Rotation first, then translation, so the bone turns about its own origin and stays
            // where the last Update put it.
            avatarBones[19] = rot * Matrix.CreateTranslation(avatarBones[19].Translation);
        }
        
        public void Update(TimeSpan elapsedAnimationTime)
        {
            // Same as the full overload with no bones overridden.
            Update(elapsedAnimationTime, null, null);
        }
        
        /// <summary>
        /// When dualAnim is non-null, bone must also be non-null: each index listed in bone copies
        /// dualAnim at that index over the computed pose, after the pose is written, so the
        /// overrides win for those bones.
        /// </summary>
        public void Update(TimeSpan elapsedAnimationTime, IList<Matrix> dualAnim, List<int> bone)
        {
            // Advances the current source. If its field is null, Update returns at once: no target
            // is advanced and the output keeps the previous pose.
            switch (AnimType)
            {
                case animType.Anim:
                    {
                        if (currentAnimation == null)
                            return;
                        currentAnimation.Update(elapsedAnimationTime, LoopAnimation);
                        break;
                    }
                case animType.AnimEx:
                    {
                        if (currentAnimationEx == null)
                            return;
                        currentAnimationEx.Update(elapsedAnimationTime, LoopAnimation);
                        break;
                    }
                case animType.Custom:
                    {
                        if (currentCustomAnimation == null)
                            return;
                        currentCustomAnimation.Update(elapsedAnimationTime, LoopAnimation);
                        break;
                    }
            }

            // No fade in progress, so the current source's pose is copied to the output as is.
            if (targetAnimation == null && targetCustomAnimation == null && targetAnimationEx == null)
            {
                switch (AnimType)
                {
                    case animType.Anim:
                        currentAnimation.BoneTransforms.CopyTo(avatarBones, 0);
                        // The end is detected only when the position equals Length exactly, and
                        // only with looping off.
                        if (!LoopAnimation && currentAnimation.CurrentPosition == currentAnimation.Length)
                            isEndOfAnimation = true;
                        break;
                    case animType.AnimEx:
                        currentAnimationEx.BoneTransforms.CopyTo(avatarBones, 0);
                        if (!LoopAnimation && currentAnimationEx.CurrentPosition == currentAnimationEx.Length)
                            isEndOfAnimation = true;
                        break;
                    case animType.Custom:
                        currentCustomAnimation.BoneTransforms.CopyTo(avatarBones, 0);
                        if (!LoopAnimation && currentCustomAnimation.CurrentPosition == currentCustomAnimation.Length)
                            isEndOfAnimation = true;
                        break;
                }

                if (dualAnim != null)
                {
                    for (int i = 0; i < bone.Count; i++)
                    {
                        avatarBones[bone[i]] = dualAnim[bone[i]];
                    }
                }
            }
            else
            {
                // Advances the target named by TargetAnimType. If that field is null, Update
                // returns without blending, so the output keeps the previous pose.
                switch (TargetAnimType)
                {
                    case animType.Anim:
                        if (targetAnimation != null)
                            targetAnimation.Update(elapsedAnimationTime, LoopAnimation);
                        else
                            return;
                        break;
                    case animType.AnimEx:
                        if (targetAnimationEx != null)
                            targetAnimationEx.Update(elapsedAnimationTime, LoopAnimation);
                        else
                            return;
                        break;
                    case animType.Custom:
                        if (targetCustomAnimation != null)
                            targetCustomAnimation.Update(elapsedAnimationTime, LoopAnimation);
                        else
                            return;
                        break;
                }

                // During a fade, the end flag follows the target, not the source being faded out.
                switch (TargetAnimType)
                {
                    case animType.Anim:
                        if (!LoopAnimation && targetAnimation.CurrentPosition == targetAnimation.Length)
                            isEndOfAnimation = true;
                        break;
                    case animType.AnimEx:
                        if (!LoopAnimation && targetAnimationEx.CurrentPosition == targetAnimationEx.Length)
                            isEndOfAnimation = true;
                        break;
                    case animType.Custom:
                        if (!LoopAnimation && targetCustomAnimation.CurrentPosition == targetCustomAnimation.Length)
                            isEndOfAnimation = true;
                        break;
                }

                // Both lists are taken before a possible promotion below, so this frame still
                // blends the old source against the target.
                IList<Matrix> sourceBones;
                IList<Matrix> targetBones;

                switch (AnimType)
                {
                    case animType.Anim: sourceBones = currentAnimation.BoneTransforms; break;
                    case animType.AnimEx: sourceBones = currentAnimationEx.BoneTransforms; break;
                    case animType.Custom: sourceBones = currentCustomAnimation.BoneTransforms; break;
                    default: sourceBones = currentAnimation.BoneTransforms; break;
                }
                switch (TargetAnimType)
                {
                    case animType.Anim: targetBones = targetAnimation.BoneTransforms; break;
                    case animType.AnimEx: targetBones = targetAnimationEx.BoneTransforms; break;
                    case animType.Custom: targetBones = targetCustomAnimation.BoneTransforms; break;
                    default: targetBones = targetAnimation.BoneTransforms; break;
                }

                // Example: after frames of 50, 50 and 60 ms, blendCurrentTime is 160 ms, so
                // lerpAmount is 0.16 / 0.2 = 0.8.
                blendCurrentTime += elapsedAnimationTime;
                float lerpAmount = (float)(blendCurrentTime.TotalSeconds / blendTotalTime.TotalSeconds);

                // The fade is complete. The target becomes the current source, and the blend below
                // still runs at weight 1, so this frame's pose equals the target's pose.
                if (lerpAmount >= 1)
                {
                    switch (TargetAnimType)
                    {
                        case animType.Anim:
                            currentAnimation = targetAnimation;
                            targetAnimation = null;
                            AnimType = animType.Anim;
                            currentCustomAnimation = null;
                            currentAnimationEx = null;
                            break;
                        case animType.AnimEx:
                            currentAnimationEx = targetAnimationEx;
                            targetAnimationEx = null;
                            AnimType = animType.AnimEx;
                            currentCustomAnimation = null;
                            currentAnimation = null;
                            break;
                        case animType.Custom:
                            currentCustomAnimation = targetCustomAnimation;
                            targetCustomAnimation = null;
                            AnimType = animType.Custom;
                            currentAnimation = null;
                            currentAnimationEx = null;
                            break;
                    }
                    // A target of another kind replaced during the blend is dropped too.
                    targetAnimation = null;
                    targetAnimationEx = null;
                    targetCustomAnimation = null;
                    // Clamped because the time can pass 200 ms (210 ms gives 1.05), and
                    // Vector3.Lerp would then carry the translation past the target.
                    lerpAmount = 1;
                }
                // Each bone is split into a rotation (as a quaternion) and a translation, blended
                // separately, then rebuilt. The rebuilt matrix carries only that rotation and
                // translation.
                for (int index = 0; index < avatarBones.Length; index++)
                {
                    Quaternion currentQuaternion = Quaternion.CreateFromRotationMatrix(sourceBones[index]);
                    Quaternion targetQuaternion = Quaternion.CreateFromRotationMatrix(targetBones[index]);

                    Quaternion blendedQuaternion;
                    Quaternion.Slerp(ref currentQuaternion, ref targetQuaternion, lerpAmount, out blendedQuaternion);

                    Vector3 currentTranslation = sourceBones[index].Translation;
                    Vector3 targetTranslation = targetBones[index].Translation;

                    Vector3 blendedTranslation;
                    Vector3.Lerp(ref currentTranslation, ref targetTranslation, lerpAmount, out blendedTranslation);

                    avatarBones[index] = Matrix.CreateFromQuaternion(blendedQuaternion) *
                                        Matrix.CreateTranslation(blendedTranslation);
                }

                // Overrides are applied after the blend, so the listed bones ignore the fade.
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
        /// Starts the animation only when id differs from the last id, so this can be called every
        /// frame without restarting the fade.
        /// </summary>
        public void Play(AvatarAnimation nextAnimation, bool loop, int id)
        {
            if (Id != id)
            {
                Id = id;
                Play(nextAnimation, loop);
            }
        }
        public void Play(CustomAvatarAnimationPlayer nextAnimation, bool loop, int id)
        {
            if (Id != id)
            {
                Id = id;
                Play(nextAnimation, loop);
            }
        }
        /// <summary>
        /// If the animation is already current, nothing changes, not even the loop flag.
        /// TargetAnimType is set before the duplicate-target check, so asking again for an already
        /// staged target makes it the active target again without rewinding it.
        /// </summary>
        public void Play(AvatarAnimation nextAnimation, bool loop)
        {
            if (currentAnimation == nextAnimation)
                return;
            LoopAnimation = loop;

            TargetAnimType = animType.Anim;
            if (targetAnimation == nextAnimation)
                return;
            isEndOfAnimation = false;
            targetAnimation = nextAnimation;
            // A new target starts from its beginning. The fade restarts from the current source's
            // pose, not from the partly blended pose shown last frame.
            targetAnimation.CurrentPosition = TimeSpan.Zero;
            blendCurrentTime = TimeSpan.Zero;
        }
        /// <summary>
        /// Same staging rules as the AvatarAnimation overload, for a custom player.
        /// </summary>
        public void Play(CustomAvatarAnimationPlayer nextAnimation, bool loop)
        {
            if (currentCustomAnimation == nextAnimation)
                return;
            LoopAnimation = loop;

            TargetAnimType = animType.Custom;
            if (targetCustomAnimation == nextAnimation)
                return;
            isEndOfAnimation = false;
            targetCustomAnimation = nextAnimation;
            targetCustomAnimation.CurrentPosition = TimeSpan.Zero;
            blendCurrentTime = TimeSpan.Zero;
        }
        /// <summary>
        /// Same staging rules for an AvatarAnimationEx; there is no id-taking overload for this
        /// kind.
        /// </summary>
        public void Play(AvatarAnimationEx nextAnimation, bool loop)
        {
            if (currentAnimationEx == nextAnimation)
                return;
            LoopAnimation = loop;

            TargetAnimType = animType.AnimEx;
            if (targetAnimationEx == nextAnimation)
                return;
            isEndOfAnimation = false;
            targetAnimationEx = nextAnimation;
            targetAnimationEx.CurrentPosition = TimeSpan.Zero;
            blendCurrentTime = TimeSpan.Zero;
        }
    }
}
