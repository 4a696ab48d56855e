using System;
using Microsoft.Xna.Framework;

namespace BlazeIt
{
    /// <summary>
    /// Event data whose response any handler may read or overwrite.
    /// </summary>
    public class StorageDeviceEventArgs : EventArgs
    {
        StorageDeviceSelectorEventResponse response;

        /// <summary>
        /// Gets and sets the prompt response
        /// </summary>
        public StorageDeviceSelectorEventResponse EventResponse
        {
            get { return response; }
            set { response = value; }
        }
    }
}
