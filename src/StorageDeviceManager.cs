/*
 * Keeps a storage device chosen. A PromptForDevice call, or the loss of the current device, sets a
 * flag that Update acts on by opening the device selector once the Guide is not showing. The
 * selector's callback stores the chosen device. A cancel or a disconnect raises an event, and the
 * event's args decide whether to prompt again.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;

namespace BlazeIt
{
    class StorageDeviceManager : GameComponent
    {
        private StorageDevice device_;
        private bool prompt_;

        public StorageDevice Device
        {
            get { return device_; }
        }

        public event EventHandler<StorageDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<StorageDeviceEventArgs> DeviceDisconnected;

        public StorageDeviceManager(Game game)
            : base(game)
        {
        }

        public void PromptForDevice()
        {
            prompt_ = true;
        }

        public override void Update(GameTime gameTime)
        {
            if (device_ != null && !device_.IsConnected)
            {
                device_ = null;
                prompt_ = PromptAgain(DeviceDisconnected);
            }

            if (prompt_ && !Guide.IsVisible)
            {
                // The flag is cleared before the call, so each request opens the selector once.
                prompt_ = false;
                StorageDevice.BeginShowSelector(DeviceSelected, null);
            }

            base.Update(gameTime);
        }

        private void DeviceSelected(IAsyncResult result)
        {
            device_ = StorageDevice.EndShowSelector(result);
            if (device_ == null)
            {
                prompt_ = PromptAgain(DeviceSelectorCanceled);
            }
        }

        private bool PromptAgain(EventHandler<StorageDeviceEventArgs> handler)
        {
            StorageDeviceEventArgs args = new StorageDeviceEventArgs();
            if (handler != null)
            {
                handler(this, args);
            }
            // Prompts again only if, after any handlers have run, EventResponse is not None.
            return args.EventResponse != StorageDeviceSelectorEventResponse.None;
        }
    }
}
