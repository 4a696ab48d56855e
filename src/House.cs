/*
 * A bought house that pays currency in five equal installments during a wave. Initialize loads its
 * level's stats from Stats.Houses and sizes the payments. Update adds the frame time and pays each
 * time a payment period passes, until the total is reached. Reset restarts the count for the next
 * wave.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class House : Sprite
    {
        int maxHealth_;
        int currencyOutput_;

        private int trips_ = 5;
        int tripOutput_;            //Money per collection
        float tripTime_;            //Time per collection    
        float tripTimer_;

        int outputProgress_;        //How much money it has given

        public int MaxHealth
        {
            get { return maxHealth_; }
        }

        public int CurrencyOutput
        {
            get { return currencyOutput_; }
        }

        /// <summary>
        /// Built on the sprite named invisible; Initialize loads the level's own image.
        /// </summary>
        public House(Vector2 position) : base("invisible")
        {
            position_ = position;
        }

        public void Initialize(int level)
        {
            HouseInfo houseInfo = Stats.Houses[level];

            base.Initialize(houseInfo.Name);

            // Bottom-centre origin, so position_ marks the point where the house stands on the
            // ground.
            this.Origin = new Vector2(sourceRect_.Width / 2, sourceRect_.Height);

            maxHealth_ = houseInfo.MaxHealth;
            currencyOutput_ = houseInfo.CurrencyOutput;
            // Integer division of the total over the trips; an output of 500 gives 100 per trip.
            // The period leaves two seconds spare, so a 62 second wave gives 12 seconds per trip
            // and the fifth payment lands 2 seconds before the wave ends.
            tripOutput_ = currencyOutput_ / trips_;
            tripTime_ = (Stats.WaveTime - 2.0f) / trips_;          //so first check is before end of wave
            tripTimer_ = 0.0f;
            outputProgress_ = 0;
        }

        public override void Reset()
        {
            tripTimer_ = 0.0f;
            outputProgress_ = 0;

            base.Reset();
        }

        public override void Update(float dt)
        {
            //If still can collect
            if (outputProgress_ < currencyOutput_)
            {
                tripTimer_ += dt;

                //Collect
                if (tripTimer_ >= tripTime_)
                {
                    Fortress.AddCurrency(tripOutput_, new Vector2(1125.0f, 350.0f), 1.6f);

                    outputProgress_ += tripOutput_;
                    // Subtracting instead of zeroing keeps the overshoot, so payments stay on
                    // schedule when frame times vary.
                    tripTimer_ -= tripTime_;
                }
            }

            base.Update(dt);
        }
    }
}
