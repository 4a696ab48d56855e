/*
 * Wraps one gamepad. Each Update stores the previous and current states so that a press can be
 * told apart from a hold. It also turns D-pad or left-stick input into menu steps: one fires on
 * the press, another after an initial delay, then more at a faster repeat rate while the direction
 * is held. Callers read these steps through GetMenuDirectionX and GetMenuDirectionY, which return
 * nonzero only on frames where a step fired, so Update must run once per frame before they are
 * read. It also draws the joined or unjoined side bar for this controller.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class InputManager
    {
        PlayerIndex playerIndex_;

        string gamerTag_;

        Sprite middleButtonSprite_;

        Sprite highlightSprite_;

        Sprite aButtonSprite_;

        /// <summary>
        /// Holds the state from the latest Update; prevPInput_ holds the one before it, and
        /// comparing the two gives edge detection.
        /// </summary>
        GamePadState currPInput_;

        GamePadState prevPInput_;

        public string GamerTag
        {
            get { return gamerTag_; }
            set { gamerTag_ = value; }
        }

        /// <summary>
        /// Left-stick deflection past which the stick counts as a menu direction.
        /// </summary>
        float menuThumbstickThreshold_ = 0.5f;

        bool menuDirectionXFire_;

        int menuDirectionX_;

        bool menuDirectionYFire_;

        int menuDirectionY_;

        bool menuDirectionXInitial_;

        float menuDirectionXTimer_;

        /// <summary>
        /// Seconds held before the first repeat; menuDirectionPostTime_ is the gap between later
        /// repeats.
        /// </summary>
        float menuDirectionInitialTime_ = 0.33f;

        bool menuDirectionYInitial_;

        float menuDirectionYTimer_;

        float menuDirectionPostTime_ = 0.2f;

        public InputManager(PlayerIndex playerIndex)
        {
            playerIndex_ = playerIndex;

            // Builds the sprite name from the controller number, so each pad loads its own image.
            middleButtonSprite_ = new Sprite("middleButton" + ControllerIndex.ToString());
            highlightSprite_ = new Sprite("highlightBar");
            highlightSprite_.Origin = new Vector2(22.5f, 22.5f);
            aButtonSprite_ = new Sprite("aButtonSmall");
        }

        public void Update(float dt)
        {
            // Moving current to previous before reading makes IsButtonPressed true for exactly one
            // frame per press.
            prevPInput_ = currPInput_;
            currPInput_ = GamePad.GetState(playerIndex_);

            // Fire flags and directions are rebuilt every frame; the timers and Initial flags
            // persist so that a hold keeps its repeat schedule.
            menuDirectionXFire_ = false;
            menuDirectionX_ = 0;

            menuDirectionYFire_ = false;
            menuDirectionY_ = 0;

            if (IsMenuDownLeft())
            {
                menuDirectionX_ = -1;

                // A fresh press fires at once and restarts the timer in its initial-delay phase.
                if (IsMenuPressedLeft())
                {
                    menuDirectionXFire_ = true;
                    menuDirectionXTimer_ = 0;
                    menuDirectionXInitial_ = true;
                }
            }

            // Right is checked after left, so if both read as down in the same frame, right wins;
            // likewise down wins over up.
            if (IsMenuDownRight())
            {
                menuDirectionX_ = 1;

                if (IsMenuPressedRight())
                {
                    menuDirectionXFire_ = true;
                    menuDirectionXTimer_ = 0;
                    menuDirectionXInitial_ = true;
                }
            }

            if (IsMenuDownUp())
            {
                menuDirectionY_ = -1;

                if (IsMenuPressedUp())
                {
                    menuDirectionYFire_ = true;
                    menuDirectionYTimer_ = 0;
                    menuDirectionYInitial_ = true;
                }
            }

            if (IsMenuDownDown())
            {
                menuDirectionY_ = 1;

                if (IsMenuPressedDown())
                {
                    menuDirectionYFire_ = true;
                    menuDirectionYTimer_ = 0;
                    menuDirectionYInitial_ = true;
                }
            }

            // With the default timings, a press fires at 0 s, the first repeat at 0.33 s, then one
            // every 0.2 s, at 0.53 s, 0.73 s and so on. Subtracting the interval instead of
            // zeroing the timer keeps leftover time, so varying frame lengths do not shift the
            // schedule.
            if (menuDirectionX_ != 0)
            {
                menuDirectionXTimer_ += dt;

                if (menuDirectionXInitial_)
                {
                    if (menuDirectionXTimer_ >= menuDirectionInitialTime_)
                    {
                        menuDirectionXFire_ = true;
                        menuDirectionXTimer_ -= menuDirectionInitialTime_;
                        menuDirectionXInitial_ = false;
                    }
                }
                else
                {
                    if (menuDirectionXTimer_ >= menuDirectionPostTime_)
                    {
                        menuDirectionXFire_ = true;
                        menuDirectionXTimer_ -= menuDirectionPostTime_;
                    }
                }
            }

            if (menuDirectionY_ != 0)
            {
                menuDirectionYTimer_ += dt;

                if (menuDirectionYInitial_)
                {
                    if (menuDirectionYTimer_ >= menuDirectionInitialTime_)
                    {
                        menuDirectionYFire_ = true;
                        menuDirectionYTimer_ -= menuDirectionInitialTime_;
                        menuDirectionYInitial_ = false;
                    }
                }
                else
                {
                    if (menuDirectionYTimer_ >= menuDirectionPostTime_)
                    {
                        menuDirectionYFire_ = true;
                        menuDirectionYTimer_ -= menuDirectionPostTime_;
                    }
                }
            }
        }

        public Vector2 PrevLeftThumbstick
        {
            // Y is negated so that pushing the stick up gives negative Y, matching screen
            // coordinates where Y grows downward.
            get { return new Vector2(prevPInput_.ThumbSticks.Left.X, -prevPInput_.ThumbSticks.Left.Y); }
        }

        public Vector2 LeftThumbStick
        {
            get { return new Vector2(currPInput_.ThumbSticks.Left.X, -currPInput_.ThumbSticks.Left.Y); }
        }

        public Vector2 RightThumbstick
        {
            get { return new Vector2(currPInput_.ThumbSticks.Right.X, -currPInput_.ThumbSticks.Right.Y); }
        }

        public bool IsButtonDown(Buttons button)
        {
            return currPInput_.IsButtonDown(button);
        }

        public bool IsButtonUp(Buttons button)
        {
            return currPInput_.IsButtonUp(button);
        }

        public bool IsButtonPressed(Buttons button)
        {
            // True only on the frame the button goes down.
            return currPInput_.IsButtonDown(button) && prevPInput_.IsButtonUp(button);
        }

        bool IsMenuDownLeft()
        {
            return IsButtonDown(Buttons.DPadLeft) || LeftThumbStick.X < -menuThumbstickThreshold_;
        }

        bool IsMenuDownRight()
        {
            return IsButtonDown(Buttons.DPadRight) || LeftThumbStick.X > menuThumbstickThreshold_;
        }

        bool IsMenuDownUp()
        {
            // Because Y is negated, up is a negative Y past the threshold.
            return IsButtonDown(Buttons.DPadUp) || LeftThumbStick.Y < -menuThumbstickThreshold_;
        }

        bool IsMenuDownDown()
        {
            return IsButtonDown(Buttons.DPadDown) || LeftThumbStick.Y > menuThumbstickThreshold_;
        }

        bool IsMenuPressedLeft()
        {
            // The stick counts as pressed only on the frame it crosses the threshold from inside
            // it, mirroring a button press.
            return IsButtonPressed(Buttons.DPadLeft)
                || (LeftThumbStick.X < -menuThumbstickThreshold_ && PrevLeftThumbstick.X >= -menuThumbstickThreshold_);
        }

        bool IsMenuPressedRight()
        {
            return IsButtonPressed(Buttons.DPadRight)
                || (LeftThumbStick.X > menuThumbstickThreshold_ && PrevLeftThumbstick.X <= menuThumbstickThreshold_);
        }

        bool IsMenuPressedUp()
        {
            return IsButtonPressed(Buttons.DPadUp)
                || (LeftThumbStick.Y < -menuThumbstickThreshold_ && PrevLeftThumbstick.Y >= -menuThumbstickThreshold_);
        }

        bool IsMenuPressedDown()
        {
            return IsButtonPressed(Buttons.DPadDown)
                || (LeftThumbStick.Y > menuThumbstickThreshold_ && PrevLeftThumbstick.Y <= menuThumbstickThreshold_);
        }

        public int GetMenuDirectionX()
        {
            // Returns zero on frames without a step, even while the direction is held between
            // repeats.
            if (menuDirectionXFire_)
            {
                return menuDirectionX_;
            }

            return 0;
        }

        public int GetMenuDirectionY()
        {
            if (menuDirectionYFire_)
            {
                return menuDirectionY_;
            }

            return 0;
        }

        public void DrawJoinedSideBar(SpriteBatch spriteBatch, Vector2 position)
        {
            highlightSprite_.Position = position;
            // Joined bars use an opaque black highlight; unjoined bars use 15% black.
            highlightSprite_.Color = Color.Black * 1.0f;
            highlightSprite_.Draw(spriteBatch);

            middleButtonSprite_.Position = position;
            middleButtonSprite_.Draw(spriteBatch);

            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, GamerTag.ToUpper(),
                position + new Vector2(36, 1), Color.White);
        }

        public void DrawUnjoinedSideBar(SpriteBatch spriteBatch, Vector2 position)
        {
            highlightSprite_.Position = position;
            highlightSprite_.Color = Color.Black * 0.15f;
            highlightSprite_.Draw(spriteBatch);

            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, "PRESS ", position + new Vector2(36,1));
            // Places the A-button icon just past the measured width of the prompt text so that the
            // text and icon sit on one line.
            aButtonSprite_.Position = position + new Vector2(37, -1) + new Vector2(Fonts.TallDeco24.MeasureString("Press ").X, 0);
            aButtonSprite_.Draw(spriteBatch);

            // Positioned from the icon's X plus a fixed gap, so the trailing text follows the
            // icon.
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24, " TO JOIN",
                new Vector2(aButtonSprite_.Position.X + 10, position.Y+1));
        }

        /// <summary>
        /// Returns the numeric form of the PlayerIndex passed in, which is also used for the
        /// per-controller sprite name.
        /// </summary>
        public int ControllerIndex { get { return (int)playerIndex_; } }

        public PlayerIndex PlayerIndex { get { return playerIndex_; } }
    }
}
