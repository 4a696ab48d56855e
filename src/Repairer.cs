/*
 * Runs a repair helper that plays its animation and, once per configured interval, raises the
 * static Repair event with a fixed repair amount. Initialize loads strength and interval from
 * Stats.Repairer and must run before Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlazeIt
{
    class Repairer : AnimatedSprite
    {
        // Amount tower repaired each interval
        int strength_;
        // Repair rate of tower
        float time_;
        // Accumulated time
        float timer_;
        
        bool first_;

        public Repairer(Vector2 position) : base("RepairFriend")
        {
            position_ = position;
        }

        public void Initialize(bool first)
        {
            first_ = first;

            RepairerInfo repairerInfo = Stats.Repairer;
            strength_ = repairerInfo.Strength;
            time_ = repairerInfo.Time;

            layerDepth_ = Stats.GetFieldLayerDepth(position_.Y + 30, 0.1f, 0.2f);

            Reset();
            SetAnimation(0, true);
        }

        public override void Reset()
        {
            timer_ = 0;
            base.Reset();
        }

        public static event RepairEventHandler Repair;

        public override void Update(float dt)
        {
            timer_ += dt;
            if (timer_ >= time_)
            {
                // Fire event
                Repair(strength_);

                // Subtracting rather than zeroing keeps leftover time: with an interval of 2 and a
                // timer of 2.3, the next repair comes 1.7 later. At most one repair fires per
                // Update.
                timer_ -= time_;
            }

            base.Update(dt);

            // Only a helper initialized with first set to true plays the repair sound, each time
            // its animation reports completion.
            if (first_ && CompletedAnimation)
            {
                AudioManager.PlaySound("repair", 0.5f);
            }
        }
    }
}
