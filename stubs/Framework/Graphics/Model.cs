// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Model: a 3D model loaded from a
// placeholder with no meshes, holding a single root bone.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A model: its bones (one root) and meshes (none in a placeholder).
    /// </summary>
    public sealed class Model
    {
        readonly ModelBoneCollection bones;
        readonly ModelMeshCollection meshes;

        internal Model()
        {
            List<ModelBone> boneList = new List<ModelBone>();
            boneList.Add(new ModelBone(0));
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

        /// <summary>
        /// Writes each bone's transform relative to the model at the bone's index: the one root
        /// bone of a placeholder sits at the origin, so it is the identity.
        /// </summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            for (int i = 0; i < bones.Count; i++)
            {
                destinationBoneTransforms[i] = Matrix.Identity;
            }
        }
    }
}
