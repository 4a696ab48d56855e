/*
 * Volume slider from 0 to 10 in steps of 1, starting at 10, that writes its 0-to-1 fraction to the
 * music volume on every shift.
 */
using System;

namespace BlazeIt
{
    class MusicItem : SliderItem
    {
        public MusicItem()
            : base("MUSIC VOLUME", 10, 0, 10, 1)
        {

        }

        public override void Shift(int direction)
        {
            base.Shift(direction);

            AudioManager.MusicVolume = Progress;
        }
    }
}
