/*
 * Menu entry that, when pressed, plays a click sound and switches the menu to the fixed state it
 * was created with.
 */
namespace BlazeIt
{
    class FlowItem : TextMenuItem
    {
        private MenuState flowState_;

        public FlowItem(string text, MenuState flowState)
            : base(text)
        {
            flowState_ = flowState;

        }

        public override void Press(ref MenuState menuState)
        {
            AudioManager.PlaySound("Rifle");
            menuState = flowState_;
        }
    }
}
