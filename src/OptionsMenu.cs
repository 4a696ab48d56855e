/*
 * Options screen built on Menu. It passes MenuState.MAIN and two background textures to the base
 * class and lists music, sound effects, vibration and auto-aim items.
 */
using Microsoft.Xna.Framework;

namespace BlazeIt
{
    internal class OptionsMenu : Menu
    {
        public OptionsMenu() :
            base(false,
            "MAIN MENU/OPTIONS",
            Stats.GeneralMenuTitlePosition,
            true, Stats.GeneralMenuSelectPosition, "SELECT",
            true, Stats.GeneralMenuBackPosition,
            true, MenuState.MAIN, "menuBackground", 
            new Vector2(640, 360), "menuBackgroundB", 
            new Vector2(747, 420))
        {
            items_.Add(new MusicItem());
            items_.Add(new SoundEffectsItem());
            items_.Add(new VibrationItem());
            items_.Add(new AutoAimItem());
            // The first item starts selected, and items are spaced 1.4 times the general menu
            // offset from the shared start position.
            items_[0].Select();
            UpdatePositions(Stats.GeneralMenuItemStartPosition, Stats.GeneralMenuItemOffset * 1.4f);
           
        }

    }
}
