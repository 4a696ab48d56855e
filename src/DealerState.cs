/*
 * Lists the two dealer states, idle or walking.
 */
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    enum DealerState
    {
        IDLE,
        WALKING,
    }
}
