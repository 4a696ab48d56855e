/*
 * An animated sprite that is active from each Initialize until its animation completes, so a
 * caller can reuse an inactive effect by initializing it again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace BlazeIt
{
    class ParticleEffect : AnimatedSprite
    {
        private bool active_;
        public bool Active
        {
            get { return this.active_; }
        }

        public ParticleEffect(string name)
        {
            this.Initialize(name);
        }

        public override void Initialize(string name)
        {
            this.active_ = true;

            base.Initialize(name);
        }

        public override void Update(float dt)
        {
            base.Update(dt);
            
            // The check runs after base.Update, so the frame that finishes the animation already
            // reports the effect inactive.
            if (this.CompletedAnimation)
            {
                this.active_ = false;
            }
        }
    }
}
