// Stands in for XNA 3.1's Microsoft.Xna.Framework.Storage.StorageDevice (a hard drive or memory unit).

using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// The one storage device: a folder on this machine. Each title's container is a folder
    /// under it.
    /// </summary>
    public class StorageDevice
    {
        /// <summary>
        /// The device's folder under the user's local data folder.
        /// </summary>
        const string DeviceFolder = "XnaStorageDevice";

        /// <summary>
        /// Stand-in only: when set, the device's folder is this one instead (tests point it at
        /// a folder of their own).
        /// </summary>
        internal static string RootForTest;

        internal StorageDevice()
        {
        }

        /// <summary>
        /// Opens the title's container, making its folder if it is not there yet.
        /// </summary>
        public StorageContainer OpenContainer(string titleName)
        {
            string root = RootForTest;
            if (root == null)
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), DeviceFolder);
            }
            string path = Path.Combine(root, titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer(path);
        }
    }
}
