/*
 * Event data carrying one settable flag, PromptForDevice, for handlers to read or set.
 */
using System;
using Microsoft.Xna.Framework;

namespace BlazeIt
{
    public class StorageDevicePromptEventArgs : EventArgs
    {
        bool prompt;

        public bool PromptForDevice
        {
            get { return prompt; }
            set { prompt = value; }
        }
    }
}
