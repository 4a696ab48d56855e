/*
 * Builds the custom-game settings menu from two toggles and a START item that leads to the LOADING
 * state. One toggle offers one entry per element of Stats.Waves, and the other offers the amounts
 * in cashOptions_. SelectedWave and SelectedCash turn the toggles' indices back into a zero-based
 * wave index and a dollar amount.
 */
using Microsoft.Xna.Framework;

namespace BlazeIt
{
    // start wave and start cash of a custom game
    class CustomSettingsMenu : Menu
    {
        private int[] cashOptions_ = { 1000, 2000, 5000, 10000, 20000, 30000 };

        private ToggleItem waveToggle_;
        private ToggleItem cashToggle_;

        /// <summary>
        /// The label at index 0 reads "1", so this value is the zero-based wave index.
        /// </summary>
        public int SelectedWave { get { return waveToggle_.Index; } }
        /// <summary>
        /// The cash labels are built from cashOptions_ in the same order, so the index maps
        /// straight to an amount; index 2 gives 5000.
        /// </summary>
        public int SelectedCash { get { return cashOptions_[cashToggle_.Index]; } }

        public CustomSettingsMenu()
            : base(false, "MAIN MENU/PLAY/CUSTOM", Stats.GeneralMenuTitlePosition, true, Stats.GeneralMenuSelectPosition, "SELECT", true, Stats.GeneralMenuBackPosition, true, MenuState.MODE,
                "menuBackground", new Vector2(640, 360), "", Vector2.Zero)
        {
            string[] waves = new string[Stats.Waves.Length];
            for (int i = 0; i < waves.Length; i++)
            {
                waves[i] = (i + 1).ToString();
            }

            string[] cash = new string[cashOptions_.Length];
            for (int i = 0; i < cash.Length; i++)
            {
                cash[i] = "$" + cashOptions_[i].ToString();
            }

            waveToggle_ = new ToggleItem("START WAVE", waves, 0, false, Stats.GeneralMenuSliderTextOffset);
            cashToggle_ = new ToggleItem("START CASH", cash, 0, false, Stats.GeneralMenuSliderTextOffset);

            items_.Add(waveToggle_);
            items_.Add(cashToggle_);
            items_.Add(new FlowItem("START", MenuState.LOADING));
            // Highlights the wave toggle, the first item, when the menu opens.
            items_[0].Select();

            UpdatePositions(Stats.GeneralMenuItemStartPosition, Stats.GeneralMenuItemOffset);
        }
    }
}
