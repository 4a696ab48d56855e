/*
 * Owns one InputManager per gamepad and keeps joined players packed at the front of inputs_, so
 * entries 0 to numPlayers_−1 are always the joined ones. A Start press on the start menu joins
 * that pad and switches the menu to MAIN. On the side bar, later pads join with A and joined pads
 * other than slot 0 leave with B. Joining and leaving are done by swapping array entries. Display
 * names are refreshed after each swap and on every sign-in or sign-out event. Update must run
 * every frame so the inputs and the pulsing prompt advance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace BlazeIt
{
    class MultiplayerManager
    {
        private Sprite startMenuBackground_;
        private Sprite startMenuBackgroundA_;
        private Sprite startMenuBackgroundB_;

        private float pressStartScale_;
        private float pressStartScaleRate_ = -0.5f;

        private InputManager[] inputs_;
        public InputManager[] Inputs { get { return this.inputs_; } }
        private int numPlayers_;
        public int NumPlayers { get { return this.numPlayers_; } }

        public MultiplayerManager()
        {
            // start menu sprites
            this.startMenuBackground_ = new Sprite("menuBackground");
            this.startMenuBackground_.Position = new Vector2(1280 / 2, 720 / 2);

            this.startMenuBackgroundA_ = new Sprite("pressStartBackground");
            this.startMenuBackgroundA_.Position = new Vector2(1280 / 2, 720 / 2);

            this.startMenuBackgroundB_ = new Sprite("bossLogo");
            this.startMenuBackgroundB_.Position = new Vector2(1280 / 2 + 56, 140);
            this.startMenuBackgroundB_.Scale = 0.8f;

            this.pressStartScale_ = 1.0f;

            // init input managers
            this.inputs_ = new InputManager[4];
            this.numPlayers_ = 0;

            for (int i = 0; i < inputs_.Length; i++)
            {
                this.inputs_[i] = new InputManager((PlayerIndex)i);
            }

            SignedInGamer.SignedIn += new EventHandler<SignedInEventArgs>(SignedInGamer_SignedIn);
            SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(SignedInGamer_SignedOut);
            UpdateGamerTags();
        }

        void SignedInGamer_SignedIn(object sender, SignedInEventArgs e)
        {
            UpdateGamerTags();
        }

        void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
        {
            UpdateGamerTags();
        }

        // update tags of current players
        private void UpdateGamerTags()
        {
            for (int i = 0; i < this.inputs_.Length; i++)
            {
                // A label starts as "Player n" by array position and is replaced by the gamertag
                // of any signed-in gamer on the same PlayerIndex, so unsigned pads are named by
                // their slot.
                this.inputs_[i].GamerTag = "Player " + (i + 1);
                foreach (SignedInGamer player in Gamer.SignedInGamers)
                {
                    if (inputs_[i].PlayerIndex == player.PlayerIndex)
                    {
                        inputs_[i].GamerTag = player.Gamertag;
                    }
                }
            }
        }

        private void PlacePlayer(int playerIndex)
        {
            // The pad is swapped into the first free slot before the count grows. For example,
            // with one player, pad slot 3 swaps with slot 1, and slots 0 and 1 are then joined.
            this.SwitchPlayer(playerIndex, this.numPlayers_);
            this.numPlayers_++;
        }

        private void RemovePlayer(int playerIndex)
        {
            // Successive swaps bubble the leaver to the end of the joined range, so the remaining
            // players keep their order. Removing slot 1 of 3 swaps slots 1 and 2 and leaves 2
            // players.
            for (int i = playerIndex; i < this.numPlayers_ - 1; i++)
            {
                SwitchPlayer(i, i + 1);
            }
            this.numPlayers_--;
        }

        private void SwitchPlayer(int playerIndex, int destPlayerIndex)
        {
            InputManager temp = this.inputs_[playerIndex];
            this.inputs_[playerIndex] = this.inputs_[destPlayerIndex];
            this.inputs_[destPlayerIndex] = temp;

            // Labels are recomputed after every swap, so a removal refreshes them once per step.
            UpdateGamerTags();
        }

        public void Update(float dt)
        {
            // The scale ping-pongs between 0.9 and 1.0 at 0.5 per second, reversing at each bound,
            // which is 0.2 s each way.
            this.pressStartScale_ += pressStartScaleRate_ * dt;
            if (this.pressStartScale_ > 1.0f)
            {
                this.pressStartScale_ = 1.0f;
                this.pressStartScaleRate_ *= -1;
            }

            if (this.pressStartScale_ < 0.9f)
            {
                this.pressStartScale_ = 0.9f;
                this.pressStartScaleRate_ *= -1;
            }

            foreach (InputManager input in this.inputs_)
            {
                input.Update(dt);
            }
        }

        // if any player presses start, then join the game
        public void UpdateStartMenu(float dt, ref MenuState menuState)
        {
            // The first pad in array order that presses Start is placed, and at most one per call.
            for (int i = 0; i < inputs_.Length; i++)
            {
                if (this.inputs_[i].IsButtonPressed(Buttons.Start))
                {
                    AudioManager.PlaySound("Rifle");

                    this.PlacePlayer(i);
                    menuState = MenuState.MAIN;

                    return;
                }
            }
        }

        public void UpdateSideBar(float dt)
        {
            // The loop starts at 1, so the player in slot 0 cannot leave here. At most one leave
            // or join happens per call.
            for (int i = 1; i < this.numPlayers_; i++)
            {
                if (this.inputs_[i].IsButtonPressed(Buttons.B))
                {
                    this.RemovePlayer(i);

                    return;
                }
            }

            for (int i = this.numPlayers_; i < this.inputs_.Length; i++)
            {
                if (this.inputs_[i].IsButtonPressed(Buttons.A))
                {
                    this.PlacePlayer(i);

                    return;
                }
            }
        }

        public void DrawStartMenu(SpriteBatch spriteBatch)
        {
            startMenuBackground_.Draw(spriteBatch);
            startMenuBackgroundA_.Draw(spriteBatch);
            startMenuBackgroundB_.Draw(spriteBatch);

            DrawHelper.DrawCenteredText(spriteBatch, Fonts.TallDecoMedium, "PRESS START",
                new Vector2(1280 / 2 + 56, 344), this.pressStartScale_, Color.Black);
        }

        public void DrawSideBar(SpriteBatch spriteBatch, bool joinable)
        {
            if (joinable)
            {
                // The height is a 42-pixel header, 60 pixels per row and 6 pixels of padding. When
                // joinable it is always sized for four rows (288 pixels); otherwise only for
                // joined players, for example 168 for two.
                DrawHelper.DrawRectOutline(spriteBatch, 648, 60, 260, 42 + 60 * 4 + 6, 3);
            }
            else
            {
                DrawHelper.DrawRectOutline(spriteBatch, 648, 60, 260, 42 + numPlayers_  * 60 + 6, 3);
            }
            
            DrawHelper.DrawCenteredYText(spriteBatch, Fonts.TallDeco24Bold, "PLAYERS", new Vector2(670, 84));

            for (int i = 0; i < numPlayers_; i++)
            {
                this.inputs_[i].DrawJoinedSideBar(spriteBatch, new Vector2(680, 136 + i * 60));
            }

            if (joinable)
            {
                for (int i = this.numPlayers_; i < this.inputs_.Length; i++)
                {
                    // Unjoined rows use the same 60-pixel spacing by slot index, so they fill the
                    // rows after the joined ones.
                    this.inputs_[i].DrawUnjoinedSideBar(spriteBatch, new Vector2(680, 136 + i * 60));
                }
            }
        }
    }
}
