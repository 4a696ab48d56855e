/*
 * Lists the menu and game screens, from splash and start through play, shop, pause and game over
 * to exit.
 */
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    enum MenuState
    {
        SPLASH,
        START,
        MAIN,
        MODE,
        CUSTOM_SETTINGS,
        OPTIONS,
        LEADERBOARDS,
        LOADING,
        GAME,
        SHOP,
        PAUSE,
        GAMEOVER,
        CONTINUE,
        EXIT,
    }
}
