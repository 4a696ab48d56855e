/*
 * Play-mode menu with three entries: campaign, zerg and custom. Mode casts the selected index
 * straight to GameMode, so the item at index i reports GameMode value i. Reordering or inserting
 * items changes which mode is chosen.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace BlazeIt
{
  class ModeMenu : Menu
  {
    public GameMode Mode { get { return (GameMode)selectionIndex_; } }

    public ModeMenu () 
      : base(false, "MAIN MENU/PLAY", Stats.GeneralMenuTitlePosition,
          true, Stats.GeneralMenuSelectPosition, "SELECT",
          true, Stats.GeneralMenuBackPosition, true, MenuState.MAIN,
          "menuBackground", new Vector2(640, 360), "menuBackgroundA", new Vector2(768, 432)) {
      // Campaign and zerg both go to loading. Custom goes to its settings screen first.
      items_.Add(new FlowItem("CAMPAIGN", MenuState.LOADING));
      items_.Add(new TrialFlowItem("ZERG", MenuState.LOADING));
      items_.Add(new TrialFlowItem("CUSTOM", MenuState.CUSTOM_SETTINGS));
      // Starts with the first entry selected, before UpdatePositions lays the items out from the
      // start position.
      items_[0].Select();
      UpdatePositions(Stats.GeneralMenuItemStartPosition, Stats.GeneralMenuItemOffset);
    }

    public override void Update (float dt, InputManager[] inputs, ref MenuState menuState) {
      // Only forwards to Menu.Update and adds no behaviour of its own.
      base.Update(dt, inputs, ref menuState);
    }
  }
}
