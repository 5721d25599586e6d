using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace LGSE.Helpers
{
    /// <summary>
    /// Asks the controlling player for a storage device. Once a signed-in controlling player is
    /// set and no device was chosen for that player, the Guide's storage selector is shown. The
    /// chosen device is kept in Device and DeviceSelected is raised. When the controlling player
    /// is cleared the device is forgotten, so the next player chooses again.
    /// </summary>
    public class StorageDeviceManager : GameComponent
    {
        public StorageDevice Device;

        public event EventHandler DeviceSelected;

        /// <summary>
        /// The player Device was chosen by.
        /// </summary>
        PlayerIndex? devicePlayer;

        /// <summary>
        /// The selector that is showing, or null.
        /// </summary>
        IAsyncResult selectorResult;

        PlayerIndex selectorPlayer;

        public StorageDeviceManager(Game game)
            : base(game)
        {
        }

        public override void Update(GameTime gameTime)
        {
            if (selectorResult != null)
            {
                // The result is taken here, on the game's thread, so DeviceSelected handlers run
                // there too.
                if (selectorResult.IsCompleted)
                {
                    Device = Guide.EndShowStorageDeviceSelector(selectorResult);
                    selectorResult = null;

                    if (Device != null)
                    {
                        devicePlayer = selectorPlayer;

                        if (DeviceSelected != null)
                        {
                            DeviceSelected(this, EventArgs.Empty);
                        }
                    }
                }
            }
            else if (GameHelper.ControllingPlayer == null)
            {
                Device = null;
                devicePlayer = null;
            }
            else if (GameHelper.ValidGamerProfileSignIn() && devicePlayer != GameHelper.ControllingPlayer && !Guide.IsVisible)
            {
                // A cancelled selector leaves Device null, so it is shown again.
                selectorPlayer = GameHelper.ControllingPlayer.Value;
                selectorResult = Guide.BeginShowStorageDeviceSelector(selectorPlayer, null, null);
            }

            base.Update(gameTime);
        }
    }
}
