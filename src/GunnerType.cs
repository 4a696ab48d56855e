/*
 * Lists the gunner variants: normal, turret and doter.
 */
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    enum GunnerType
    {
        NORMAL,
        TURRET,
        DOTER,
    }
}
