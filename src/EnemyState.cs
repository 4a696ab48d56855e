/*
 * Lists the three enemy states: walking, attacking and dying.
 */
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    enum EnemyState
    {
        WALKING,
        ATTACKING,
        DYING,
    }
}
