/*
 * Lists how a path is traced: instant, linear or arc.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    enum PathType
    {
        INSTANT,
        LINEAR,
        ARC,
    }
}
