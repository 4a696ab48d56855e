/*
 * Declares the callback that passes a repair strength as an integer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace BlazeIt
{
    public delegate void RepairEventHandler(int strength);
}
