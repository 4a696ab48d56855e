/*
 * Immutable record of three values (a rectangle, a frame time and a frame number) that are set
 * once in the constructor and exposed only through getters.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class AnimationData
    {
        Rectangle frame_;
        float frameTime_;
        int frameNum_;

        public Rectangle Frame
        {
            get { return frame_; }
        }

        public float FrameTime
        {
            get { return frameTime_; }
        }

        public int FrameNum
        {
            get { return frameNum_; }
        }

        /// <summary>
        /// Values are stored exactly as given, with no range checks, so a zero or negative frame
        /// time or frame number passes straight through.
        /// </summary>
        public AnimationData(Rectangle frame, float frameTime, int frameNum)
        {
            frame_ = frame;
            frameTime_ = frameTime;
            frameNum_ = frameNum;
        }



    }
}
