// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Model: a 3D model loaded from a
// placeholder with no meshes, holding a single root bone.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A model: its bones and meshes (none in a placeholder).
    /// </summary>
    public sealed class Model
    {
        readonly ModelBoneCollection bones;
        readonly ModelMeshCollection meshes;

        internal Model()
        {
            List<ModelBone> boneList = new List<ModelBone>();
            boneList.Add(new ModelBone("Root", 0, null));
            bones = new ModelBoneCollection(boneList);
            meshes = new ModelMeshCollection(new List<ModelMesh>());
        }

        public ModelBoneCollection Bones
        {
            get { return bones; }
        }

        public ModelMeshCollection Meshes
        {
            get { return meshes; }
        }

        public ModelBone Root
        {
            get { return bones[0]; }
        }

        /// <summary>
        /// Writes each bone's transform relative to the model (its own transform times its
        /// parent's absolute one) at the bone's index.
        /// </summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            for (int i = 0; i < bones.Count; i++)
            {
                ModelBone bone = bones[i];
                if (bone.Parent == null)
                {
                    destinationBoneTransforms[i] = bone.Transform;
                }
                else
                {
                    destinationBoneTransforms[i] = bone.Transform * destinationBoneTransforms[bone.Parent.Index];
                }
            }
        }
    }
}
