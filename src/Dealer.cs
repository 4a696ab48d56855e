/*
 * DealerInfo is a plain record of shop name, logo, cost and currency output, read through
 * Stats.Dealer. Dealer is an animated sprite that walks along a line between a point distance_
 * pixels to the right of its given position (the source) and that position (the destination). Each
 * time it reaches the destination it pays one trip's share of currency and idles, then walks back.
 * Construct it, then call Initialize, which reads the stats and calls Reset. Reset randomizes
 * where on the line it starts and which way it heads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace BlazeIt
{
    class DealerInfo
    {
        private string logoName_;
        private int cost_;
        private int currencyOutput_;

        private string shopName_;

        public string ShopName { get { return shopName_; } }

        public string LogoName { get { return logoName_; } }
        public int Cost { get { return cost_; } }
        public int CurrencyOutput { get { return currencyOutput_; } }

        public DealerInfo(string shopName, string logoName, int cost, int currencyOutput)
        {
            this.shopName_ = shopName;
            this.logoName_ = logoName;
            this.cost_ = cost;
            this.currencyOutput_ = currencyOutput;
        }
    }

    // dealer are put inside the fortress window
    class Dealer : AnimatedSprite
    {
        private int currencyOutput_;

        public int CurrencyOutput { get { return currencyOutput_; } }

        private DealerState state_;
        private int trips_ = 5;
        private float idleTime_ = 1.0f;
        private float distance_ = 400.0f;

        private Vector2 source_;
        private Vector2 destination_;
        private float progress_;
        private float speed_;
        private float idleTimer_;  

        private int outputProgress_;
        private int tripOutput_;

        public Dealer(Vector2 position) :
            base("DealerFriend") 
        {
            // Progress 0 is the source and progress 1 is the destination, 400 pixels to its left
            // with the default distance.
            this.destination_ = position;
            this.source_ = this.destination_ + new Vector2(this.distance_, 0.0f);

            // A round trip covers progress 0→1→0, two units, so speed is 2 divided by the walking
            // time left once the idle pause is taken out of each trip's share of the wave. For
            // example, a 60 s wave gives 60/5 − 1 = 11 s, a speed of about 0.18 per second.
            float travelTime = Stats.WaveTime / this.trips_ - this.idleTime_;
            this.speed_ = 2.0f / travelTime;
        }

        public void Initialize()
        {
            // get stats
            DealerInfo info = Stats.Dealer;

            this.currencyOutput_ = info.CurrencyOutput;
            // This is integer division, so the remainder is never paid. An output of 52 gives 10
            // per trip, 50 in all.
            this.tripOutput_ = this.currencyOutput_ / this.trips_;

            this.Reset();

            this.layerDepth_ = Stats.GetFieldLayerDepth(this.position_.Y, 0.1f, 0.2f);
        }

        public override void Reset()
        {
            base.Reset();

            this.outputProgress_ = 0;

            this.progress_ = Global.RandomBetweenF(0.0f, 1.0f);
            // This multiplies the current speed by a random sign, so the magnitude set in the
            // constructor is kept and only the direction changes.
            speed_ *= Global.RandomDirection();

            this.UpdatePosition();

            this.SetState(DealerState.WALKING);
        }

        private void SetState(DealerState state)
        {
            // Entering IDLE is where payment happens. The amount is credited at a point derived
            // from the position, origin and half the source width, and it is counted toward
            // outputProgress_, which gates the turn at the source.
            if (state == DealerState.IDLE)
            {
                Fortress.AddCurrency.Invoke(this.tripOutput_, position_ - 
                    Origin + new Vector2(SourceRect.Width / 2, 0), 0.8f);
                this.outputProgress_ += this.tripOutput_;
            }

            this.state_ = state;

            this.SetAnimation((int)state, state == DealerState.IDLE);

            // The origin is the bottom of the frame, shifted 10 pixels while walking.
            this.Origin = new Vector2((state == DealerState.WALKING) ? -10 : 0, sourceRect_.Height);

            // Facing follows the sign of speed_. Update calls SetState(IDLE) before it reverses
            // speed, so the idle pose keeps the inbound facing.
            if (this.speed_ > 0.0f)
            {
                this.SpriteEffects = SpriteEffects.FlipHorizontally;
            }
            else
            {
                this.SpriteEffects = SpriteEffects.None;
            }
        }

        private void UpdatePosition()
        {
            // This is a linear interpolation from source to destination. Progress outside 0..1
            // extrapolates past either end.
            this.position_ = this.source_ + (this.destination_ - this.source_) * this.progress_;
        }

        public override void Update(float dt)
        {
            if (this.state_ == DealerState.WALKING)
            {
                this.progress_ += this.speed_ * dt;
                // Arrival clamps progress to 1, restarts the idle timer and turns around.
                if (this.progress_ >= 1.0f)
                {
                    this.progress_ = 1.0f;
                    this.idleTimer_ = 0.0f;
                    this.SetState(DealerState.IDLE);
                    this.speed_ *= -1.0f; // change diection
                }

                // Back at the source it only turns around while payments remain. Once
                // outputProgress_ reaches currencyOutput_, speed stays negative and progress keeps
                // falling below 0, so the position keeps moving past the source.
                if (this.progress_ <= -0.0f && this.outputProgress_ < this.currencyOutput_)
                {
                    this.progress_ = 0.0f;
                    this.speed_ *= -1.0f; // change diection
                    this.SetState(DealerState.WALKING);
                }
            }

            if (this.state_ == DealerState.IDLE)
            {
                this.idleTimer_ += dt;
                // When the pause of idleTime_ seconds ends, it resumes walking with the speed that
                // was already reversed on arrival.
                if (this.idleTimer_ >= this.idleTime_)
                {
                    this.SetState(DealerState.WALKING);
                }
            }

            // The position is recomputed from progress every frame, whatever the state.
            this.UpdatePosition();

            base.Update(dt);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }
    }
}
