/*
 * Declares the callback for a kill, which carries the player index, a value and a position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace BlazeIt
{
    public delegate void KilledEnemyEventHandler(int playerIndex, int value, Vector2 position);
}
