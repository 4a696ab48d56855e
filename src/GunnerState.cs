/*
 * Lists the two gunner states, idle or attacking.
 */
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    enum GunnerState
    {
        IDLE,
        ATTACKING,
    }
}
