/*
 * Declares the callback that adds an amount of currency from a screen position over a duration.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    public delegate void AddCurrencyEventHandler(int currency, Vector2 source, float duration);
}
