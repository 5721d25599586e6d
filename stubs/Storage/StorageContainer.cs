// Stands in for XNA 3.1's Microsoft.Xna.Framework.Storage.StorageContainer.

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// A title's folder on the storage device. The game reads and writes files under Path.
    /// </summary>
    public class StorageContainer
    {
        string path;

        internal StorageContainer(string path)
        {
            this.path = path;
        }

        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// Files are written straight to disk, so closing the container has nothing to do.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
