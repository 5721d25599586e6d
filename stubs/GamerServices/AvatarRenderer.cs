// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.AvatarRenderer.

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Draws an avatar. The stand-in draws nothing, but it has the avatar skeleton: 71 bones,
    /// each parent's index lower than its child's, and a bind pose of plain offsets from the
    /// parent (in metres, the avatar about 1.2 tall, facing +Z).
    /// </summary>
    public class AvatarRenderer
    {
        public const int BoneCount = 71;

        /// <summary>
        /// The parent of each bone (-1 for the root).
        /// </summary>
        static readonly int[] parents =
        {
            -1,                                 // 0 root, between the feet
            0, 0, 0,                            // 1 lower back, 2 left hip, 3 right hip
            2, 1, 3,                            // 4 left knee, 5 upper back, 6 right knee
            4, 5, 6, 5,                         // 7 left knee twist, 8 neck, 9 right knee twist, 10 chest
            4, 5, 8, 3,                         // 11 left ankle, 12 left collar, 13 neck twist, 14 right hip twist
            6, 5, 11, 15,                       // 15 right ankle, 16 right collar, 17 left toe, 18 right toe
            8, 12, 16,                          // 19 head, 20 left shoulder, 21 right shoulder
            19, 19, 19,                         // 22 jaw, 23 left eye, 24 right eye
            20, 20, 21, 21,                     // 25 left elbow, 26 left arm twist, 27 right arm twist, 28 right elbow
            25, 28, 29, 30,                     // 29 left wrist, 30 right wrist, 31 left hand, 32 right hand
            31, 32, 33, 34,                     // 33, 34 special left/right, 35, 36 prop left/right
            31, 31, 31, 31, 31, 31, 31,         // 37-43 left index, middle, ring, small, thumb, two palm bones
            32, 32, 32, 32, 32, 32, 32,         // 44-50 the same on the right hand
            37, 38, 39, 40, 41,                 // 51-55 left second joints
            44, 45, 46, 47, 48,                 // 56-60 right second joints
            51, 52, 53, 54, 55,                 // 61-65 left third joints
            56, 57, 58, 59, 60                  // 66-70 right third joints
        };

        static ReadOnlyCollection<int> parentBones = new ReadOnlyCollection<int>(parents);
        static ReadOnlyCollection<Matrix> bindPose = new ReadOnlyCollection<Matrix>(CreateBindPose());

        public AvatarRenderer(AvatarDescription avatarDescription)
        {
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public Vector3 AmbientLightColor { get; set; }

        /// <summary>
        /// There is nothing to load, so the avatar is ready at once.
        /// </summary>
        public bool IsLoaded
        {
            get { return true; }
        }

        public ReadOnlyCollection<int> ParentBones
        {
            get { return parentBones; }
        }

        public ReadOnlyCollection<Matrix> BindPose
        {
            get { return bindPose; }
        }

        /// <summary>
        /// Draws nothing and records nothing: the screen record lists sprites and text only.
        /// </summary>
        public void Draw(IList<Matrix> bones, AvatarExpression expression)
        {
        }

        /// <summary>
        /// Holds nothing to free.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Each bone sits at a plain offset from its parent: legs down from the hips, the spine
        /// and head up, the arms out to the sides (left is +X), fingers along the hand.
        /// </summary>
        static Matrix[] CreateBindPose()
        {
            Vector3[] offsets =
            {
                new Vector3(0, 0, 0),
                new Vector3(0, 0.6f, 0), new Vector3(0.08f, 0.58f, 0), new Vector3(-0.08f, 0.58f, 0),
                new Vector3(0, -0.28f, 0), new Vector3(0, 0.2f, 0), new Vector3(0, -0.28f, 0),
                new Vector3(0, -0.14f, 0), new Vector3(0, 0.2f, 0), new Vector3(0, -0.14f, 0), new Vector3(0, 0.1f, 0.05f),
                new Vector3(0, -0.26f, 0), new Vector3(0.05f, 0.16f, 0), new Vector3(0, 0.05f, 0), new Vector3(0, -0.1f, 0),
                new Vector3(0, -0.26f, 0), new Vector3(-0.05f, 0.16f, 0), new Vector3(0, -0.04f, 0.1f), new Vector3(0, -0.04f, 0.1f),
                new Vector3(0, 0.08f, 0), new Vector3(0.1f, 0, 0), new Vector3(-0.1f, 0, 0),
                new Vector3(0, 0.02f, 0.06f), new Vector3(0.04f, 0.1f, 0.08f), new Vector3(-0.04f, 0.1f, 0.08f),
                new Vector3(0.2f, 0, 0), new Vector3(0.1f, 0, 0), new Vector3(-0.1f, 0, 0), new Vector3(-0.2f, 0, 0),
                new Vector3(0.18f, 0, 0), new Vector3(-0.18f, 0, 0), new Vector3(0.03f, 0, 0), new Vector3(-0.03f, 0, 0),
                new Vector3(0.04f, -0.03f, 0), new Vector3(-0.04f, -0.03f, 0), new Vector3(0.04f, -0.03f, 0), new Vector3(-0.04f, -0.03f, 0),
                new Vector3(0.06f, 0, 0.02f), new Vector3(0.06f, 0, 0.005f), new Vector3(0.06f, 0, -0.01f), new Vector3(0.055f, 0, -0.025f),
                new Vector3(0.02f, 0, 0.03f), new Vector3(0.03f, 0, 0.01f), new Vector3(0.03f, 0, -0.01f),
                new Vector3(-0.06f, 0, 0.02f), new Vector3(-0.06f, 0, 0.005f), new Vector3(-0.06f, 0, -0.01f), new Vector3(-0.055f, 0, -0.025f),
                new Vector3(-0.02f, 0, 0.03f), new Vector3(-0.03f, 0, 0.01f), new Vector3(-0.03f, 0, -0.01f),
                new Vector3(0.025f, 0, 0), new Vector3(0.025f, 0, 0), new Vector3(0.025f, 0, 0), new Vector3(0.02f, 0, 0), new Vector3(0.02f, 0, 0.01f),
                new Vector3(-0.025f, 0, 0), new Vector3(-0.025f, 0, 0), new Vector3(-0.025f, 0, 0), new Vector3(-0.02f, 0, 0), new Vector3(-0.02f, 0, 0.01f),
                new Vector3(0.02f, 0, 0), new Vector3(0.02f, 0, 0), new Vector3(0.02f, 0, 0), new Vector3(0.015f, 0, 0), new Vector3(0.015f, 0, 0.01f),
                new Vector3(-0.02f, 0, 0), new Vector3(-0.02f, 0, 0), new Vector3(-0.02f, 0, 0), new Vector3(-0.015f, 0, 0), new Vector3(-0.015f, 0, 0.01f)
            };

            Matrix[] pose = new Matrix[BoneCount];
            for (int i = 0; i < BoneCount; i++)
            {
                pose[i] = Matrix.CreateTranslation(offsets[i]);
            }
            return pose;
        }
    }
}
