/*
 * Static holder for a single StorageHelper. Initialize builds it from the game instance, and
 * Helper returns it; Helper is null until Initialize has run.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;

namespace BlazeIt
{
    static class StorageManager
    {
        private static StorageHelper storageHelper_;
        public static StorageHelper Helper { get { return storageHelper_; } }

        public static void Initialize(Game1 game)
        {
            storageHelper_ = new StorageHelper(game);
        }
    }
}
