namespace BlazeIt
{
    /// <summary>
    /// Handles responses from StorageDeviceSelectorEvent.  By default, the system
    /// will immediately call StorageDeviceSelectorEvent again.
    /// </summary>
    public enum StorageDeviceSelectorEventResponse
    {
        /// <summary>
        /// Do nothing.  The system will call the StorageDeviceSelector delegate
        /// during its next update.
        /// </summary>
        None,

        /// <summary>
        /// Immediately prompt to select a storage device.
        /// </summary>
        Prompt,

        /// <summary>
        /// Immediately force a storage device selection.
        /// </summary>
        Force,
    }
}
