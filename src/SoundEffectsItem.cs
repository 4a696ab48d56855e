/*
 * Sound effects volume slider from 0 to 10 in steps of 1, starting at 10; each shift writes the
 * 0-to-1 fraction to the sound volume.
 */
using System;

namespace BlazeIt
{
    class SoundEffectsItem : SliderItem
    {
        public SoundEffectsItem()
            : base("SOUND EFFECTS VOLUME", 10, 0, 10, 1)
        {

        }

        public override void Shift(int direction)
        {
            base.Shift(direction);

            AudioManager.SoundVolume = Progress;
        }
    }
}
