/*
 * Shows a centered logo that flickers for the first time_ seconds, then fades out over 0.3 s and
 * hides. When the timer reaches time_, Update moves the menu state from SPLASH to START.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class SplashMenu
    {
        private Sprite logo_;
        private float flickerTimer_;
        private int flickerIndex_;

        private float time_ = 3.0f;
        private float timer_ = 0.0f;

        // fade frequencies
        private float[] flickerTimes_ = { 0.1f, 0.2f, 0.3f, 0.5f, 0.7f, 0.8f, 0.9f, 
                                              1.1f, 1.3f, 1.4f, 1.5f, 1.7f, 1.9f, 2.0f, 2.1f,
                                              2.3f, 2.5f, 2.6f, 2.7f, 2.9f, 10.0f };

        public SplashMenu()
        {
            logo_ = new Sprite("nocturnalLogo");
            logo_.Position = new Vector2(1280 / 2, 720 / 2);
        }

        // apply fade
        public void Update(float dt, ref MenuState menuState)
        {
            timer_ += dt;
            if (timer_ >= this.time_)
            {
                // The state is only changed while it is still SPLASH, so a state set elsewhere is
                // not overwritten.
                if (menuState == MenuState.SPLASH)
                {
                    menuState = MenuState.START;
                }

                if (timer_ >= this.time_ + 0.3f)
                {
                    logo_.Visible = false;
                }
                else
                {
                    // Alpha falls linearly over 0.3 s. For example, at 3.15 s it is 1 − 0.15/0.3 =
                    // 0.5.
                    logo_.Color = Color.White * (1.0f - (timer_ - this.time_) / 0.3f);
                }
            }
            else
            {
                // The logo is made visible every frame and hidden only on a frame where
                // flickerTimer_ passes the next threshold. Each entry therefore gives one hidden
                // frame, and at most one threshold passes per frame.
                this.logo_.Visible = true;

                flickerTimer_ += dt;
                // flickerTimer_ never resets and grows with timer_ only while timer_ < 3, so the
                // thresholds are elapsed times. The last entry, 10.0, is never reached, which
                // keeps flickerIndex_ inside the array.
                if (flickerTimer_ >= flickerTimes_[flickerIndex_])
                {
                    logo_.Visible = false;
                    flickerIndex_++;

                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {         
            logo_.Draw(spriteBatch);
        }
    }
}
