/*
 * Wraps a StorageDeviceManager game component to read and write save data. The constructor
 * registers the component and asks it to prompt for a device, and the cancel and disconnect events
 * both answer with the Prompt response. Each container access starts the async open and then
 * blocks on its wait handle, so the caller stalls until the container is ready. Leaderboards are
 * stored as XML and images as PNG, and every container operation is skipped when no connected
 * device is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;

namespace BlazeIt
{
    class StorageHelper
    {
        StorageDeviceManager deviceManager;
       

        public StorageHelper(Game game)
        {
            // Adding the manager to Components lets the game update it. The prompt is only
            // requested here, so Device can still be null when the first load or save runs.
            deviceManager = new StorageDeviceManager(game);
            game.Components.Add(deviceManager);
            deviceManager.DeviceSelectorCanceled += new EventHandler<StorageDeviceEventArgs>(DeviceSelectorCanceled);
            deviceManager.DeviceDisconnected += DeviceDisconnected;
            deviceManager.PromptForDevice();
        }

        void DeviceDisconnected(object sender, StorageDeviceEventArgs e)
        {
            // Sets the Prompt response for a disconnected device; the cancel handler below does
            // the same.
            e.EventResponse = StorageDeviceSelectorEventResponse.Prompt;
        }

        void DeviceSelectorCanceled(object sender, StorageDeviceEventArgs e)
        {
            e.EventResponse = StorageDeviceSelectorEventResponse.Prompt;
        }


        /// <summary>
        /// Returns null rather than an empty list when no connected device is selected, so callers
        /// can tell missing storage apart from an empty container.
        /// </summary>
        public List<string> LoadContainerFileNames(string containerName)
        {
            // initialize to null - this will indicate that no save data is available
            List<string> fileNames = null;

            // now open up the container that holds our game saves
            if (deviceManager.Device != null && deviceManager.Device.IsConnected)
            {
                IAsyncResult containerResult = deviceManager.Device.BeginOpenContainer(containerName, null, null);

                // Blocks until the open completes, which makes this call synchronous on the
                // calling thread.
                containerResult.AsyncWaitHandle.WaitOne();

                StorageContainer container = deviceManager.Device.EndOpenContainer(containerResult);
                containerResult.AsyncWaitHandle.Close();
                fileNames = new List<string>(container.GetFileNames());
                container.Dispose();
            }
            return fileNames;
        }

        /// <summary>
        /// Lists the files directly under Content/folderPath with extensions removed and duplicates
        /// skipped, e.g. a.xnb and a.png give the single entry a. A missing folder makes GetFiles
        /// throw.
        /// </summary>
        public List<string> LoadContentFileNames(string folderPath)
        {
            List<string> fileNames = new List<string>();

            DirectoryInfo dir = new DirectoryInfo(Path.Combine("Content", folderPath));
            FileInfo[] files = dir.GetFiles("*.*");
            foreach (FileInfo file in files)
            {
                string name = Path.GetFileNameWithoutExtension(file.Name);
                if (!fileNames.Contains(name))
                {
                    fileNames.Add(name);
                }
            }
            return fileNames;
        }



        #region save-load


        
        /// <summary>
        /// Returns the saved leaderboards when a connected device holds the file, and otherwise a
        /// fresh set of blank boards, so the result is never null. A file that fails to deserialize
        /// throws instead.
        /// </summary>
        public Leaderboards LoadLeaderboards()
        {
            string containerName = Stats.ContainerName;
            string fileName = Stats.LeaderboardsFileName;
            Leaderboards lb = null;
            

            // now open up the container that holds our game saves
            if (deviceManager.Device != null && deviceManager.Device.IsConnected)
            {
                IAsyncResult containerResult = deviceManager.Device.BeginOpenContainer(containerName, null, null);

                containerResult.AsyncWaitHandle.WaitOne();

                using StorageContainer container = deviceManager.Device.EndOpenContainer(containerResult);
                containerResult.AsyncWaitHandle.Close();
                if (container.FileExists(fileName))
                {
                    using Stream stream = container.OpenFile(fileName, FileMode.Open);
                    // XmlSerializer builds Leaderboards through its parameterless constructor and
                    // fills the public list fields.
                    XmlSerializer serializer = new XmlSerializer(typeof(Leaderboards));
                    lb = (Leaderboards)serializer.Deserialize(stream);
                }

                
                
                
            }
            if (lb == null)
            {
                lb = new Leaderboards(true);
            }

            return lb;
        }

        public void SaveLeaderboards(Leaderboards leaderboards)
        {
            // Writes to the same container and file name that LoadLeaderboards reads.
            SaveInfo(leaderboards, Stats.ContainerName, Stats.LeaderboardsFileName);
        }

        

        private void SaveInfo(object saveObject, string containerName, string fileName)
        {
            string tempFileName = fileName + "_temp";

            // now open up the container that holds our game saves
            if (deviceManager.Device != null && deviceManager.Device.IsConnected)
            {
                IAsyncResult containerResult = deviceManager.Device.BeginOpenContainer(containerName, null, null);

                containerResult.AsyncWaitHandle.WaitOne();

                using StorageContainer container = deviceManager.Device.EndOpenContainer(containerResult);
                containerResult.AsyncWaitHandle.Close();
                using Stream stream = container.CreateFile(fileName);
                // Serializing by the runtime type lets any XML-serializable object be saved. With
                // no connected device, nothing is written and no error is reported.
                XmlSerializer serializer = new XmlSerializer(saveObject.GetType());
           
                // The stream is declared after the container, so it is disposed first, closing the
                // XML file before the container is released at the end of the block.
                serializer.Serialize(stream, saveObject);
                
                
            }
            
        }
        public bool SaveImage(Texture2D image, string containerName, string fileName)
        {
            
            
            // now open up the container that holds our game saves
            if (deviceManager.Device != null && deviceManager.Device.IsConnected)
            {
                IAsyncResult containerResult = deviceManager.Device.BeginOpenContainer(containerName, null, null);

                containerResult.AsyncWaitHandle.WaitOne();

                using StorageContainer container = deviceManager.Device.EndOpenContainer(containerResult);
                containerResult.AsyncWaitHandle.Close();
                // An existing file is deleted before CreateFile so the new PNG replaces it. The
                // method returns true after writing and false when no connected device is
                // selected.
                if (container.FileExists(fileName))
                    container.DeleteFile(fileName);
                using Stream stream = container.CreateFile(fileName);

                // Writes the texture at its full width and height.
                image.SaveAsPng(stream, image.Width, image.Height);
                return true;
            }
            return false;
        }

        #endregion
    }
}
