/*
 * Lists the three game modes: campaign, zerg and custom.
 */
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    enum GameMode
    {
        CAMPAIGN,
        ZERG,
        CUSTOM,
    }
}
