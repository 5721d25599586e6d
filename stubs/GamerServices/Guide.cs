// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.Guide (the console's system UI).

using System;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The system UI. Nothing is ever shown over the game, so IsVisible is false; each thing the
    /// Guide is asked to show prints one line. The title stays a trial: the marketplace buys
    /// nothing, and only a test can switch to a paid licence.
    /// </summary>
    public static class Guide
    {
        static bool isTrialMode = true;

        /// <summary>
        /// The one storage device. With a single device the console picks it without showing
        /// the selector.
        /// </summary>
        static StorageDevice storageDevice = new StorageDevice();

        public static bool IsVisible
        {
            get { return false; }
        }

        public static bool IsTrialMode
        {
            get { return isTrialMode; }
        }

        /// <summary>
        /// Stand-in only: the one way to change the licence.
        /// </summary>
        internal static void SetTrialModeForTest(bool isTrial)
        {
            isTrialMode = isTrial;
        }

        /// <summary>
        /// Prints `guide: marketplace`. Nothing is bought, so IsTrialMode does not change.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
            StandInLog.Write("guide: marketplace");
        }

        /// <summary>
        /// Prints `guide: sign-in`. Nobody new signs in.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            StandInLog.Write("guide: sign-in");
        }

        /// <summary>
        /// Prints `guide: storage device` and completes at once: the callback runs before this
        /// returns, and EndShowStorageDeviceSelector gives the one device.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            StandInLog.Write("guide: storage device");
            IAsyncResult result = new CompletedAsyncResult(state);
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return storageDevice;
        }
    }
}
