/*
 * Shows a timed loading screen. Initialize stores the menu state to move to and the chosen game
 * settings. Update advances a timer that cycles trailing dots, and once 3.5 seconds have passed it
 * writes the stored state into the caller's menu state. Draw renders the background, two
 * foreground sprites and the animated text. Mode, StartWaveIndex and StartCash only hand back what
 * Initialize received.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlazeIt
{
    class LoadingMenu
    {
        //Constructor
        MenuState flowState_;

        //Loading
        float loadTimer_;
        /// <summary>
        /// Seconds the screen stays up before Update switches the menu state.
        /// </summary>
        float loadTime_ = 3.5f;
        string dots_ = "";
        /// <summary>
        /// Seconds per dot step; a full cycle from zero to three dots takes four steps.
        /// </summary>
        float dotTime_ = 0.15f;

        //Result
        GameMode mode_;
        public GameMode Mode { get { return mode_; } }

        int startWaveIndex_;
        public int StartWaveIndex { get { return startWaveIndex_; } }

        int startCash_ ;
        public int StartCash { get { return startCash_; } }

        //Sprites
        Sprite backgroundSprite_;
        Sprite controlsSprite_;
        Sprite controlsSpriteB_;

        //Positioning
        Vector2 loadingPosition_;



        public LoadingMenu()
        {
            //Positioning
            loadingPosition_ = new Vector2(447.0f, 72.0f);

            
            //Sprites
            backgroundSprite_ = new Sprite("menuBackground");
            backgroundSprite_.Position = new Vector2(640.0f, 360.0f);

            controlsSprite_ = new Sprite("loadingForegroundA");
            controlsSprite_.Position = new Vector2(640.0f-33.0f, 360.0f);

            controlsSpriteB_ = new Sprite("loadingForegroundB");
            // Zero origin, so the position below is where the texture's top-left corner lands.
            controlsSpriteB_.Origin = Vector2.Zero;
            controlsSpriteB_.Position = new Vector2(145.0f, 283.0f);

        }

        public void Initialize(MenuState flowState, GameMode mode, int startWaveIndex, int startCash)
        {
            flowState_ = flowState;
            mode_ = mode;
            startWaveIndex_ = startWaveIndex;
            startCash_ = startCash;

            //Loading
            loadTimer_ = 0.0f;
            dots_ = "";

            // The second foreground is shown only when Global.AutoAimAllowed is false.
            if(Global.AutoAimAllowed)
                controlsSpriteB_.Visible = false;
            else
                controlsSpriteB_.Visible = true;
        }


        public void Update(float dt, ref MenuState menuState)
        {
            //Update Timer
            loadTimer_ += dt;

            //Update Dots
            float localDotTime = loadTimer_ % (4.0f * dotTime_);
            // Example: at loadTimer_ 0.5 the remainder of 0.6 is 0.5, giving 3 dots; at 0.65 it
            // wraps to 0.05, giving none.
            int numberOfDots = (int)(localDotTime / dotTime_);
            dots_ = "";
            for (int i = 0; i < numberOfDots; i++)
            {
                dots_ += ".";
            }

            if (loadTimer_ >= loadTime_)
            {
                // This is set on every Update after the limit, not just once; Initialize must have
                // run first so that flowState_ holds a target.
                menuState = flowState_;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            //Background
            backgroundSprite_.Draw(spriteBatch);
            controlsSprite_.Draw(spriteBatch);
            controlsSpriteB_.Draw(spriteBatch);

            DrawHelper.DrawText(spriteBatch, Fonts.TallDeco120, "LOADING" + dots_, loadingPosition_);
        }


    }
}
