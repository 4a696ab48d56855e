/*
 * Tracks one buyable item: how many are owned and its upgrade level. costs_[0] is the price of one
 * unit and costs_[i] is the price of reaching level i. A countMax of 0 marks a single item that
 * Initialize makes owned from the start, so it can only be upgraded.
 */
namespace BlazeIt
{
    class Asset
    {
        int count_;
        int countMax_;

        int level_;
        int levelMax_;
        int[] costs_;

        public int Count
        {
            get { return count_; }
        }

        public int CountMax
        {
            get { return countMax_; }
        }

        public int Level
        {
            get { return level_; }
        }

        public int LevelMax
        {
            get { return levelMax_; }
        }

        public int[] Costs
        {
            get { return costs_; }
        }

        public Asset(int countMax, int cost) : this(countMax, new int[] { cost })
        {
        }

        public Asset(int countMax, int[] costs)
        {
            countMax_ = countMax;
            costs_ = costs;
            // There is one level per cost after the purchase price, so costs {50, 120, 300} give
            // levels 0 to 2.
            levelMax_ = costs.Length - 1;
        }

        public void Initialize()
        {
            if(countMax_ == 0)
            {
                // if there is no max count for this asset it means that there can
                // only be one and it is already the maximum
                count_ = 1;
            }
            else
            {
                count_ = 0;
            }
            level_ = 0;
        }

        public void Purchase()
        {
            count_++;
        }

        public void Upgrade()
        {
            level_++;
        }

        public int GetPurchaseCost()
        {
            // Single items (countMax 0) and stacks that have reached their limit report a price of
            // 0.
            if (countMax_ != 0 && count_ < countMax_)
            {
                return costs_[0];
            }
            return 0;
        }

        public int GetUpgradeCost()
        {
            if (level_ < levelMax_)
            {
                return costs_[level_ + 1];
            }
            return 0;
        }

        public int GetTotalSpent()
        {
            int levelTotal = 0;
            for (int i = 1; i <= level_; i++)
            {
                levelTotal += costs_[i];
            }

            // This is the units bought plus every upgrade reached. For example, costs {50, 120,
            // 300} with count 2 and level 1 give 2*50 + 120 = 220.
            return count_ * costs_[0] + levelTotal;
        }

        public int GetMaximumSpent()
        {
            int levelTotal = 0;
            for (int i = 1; i < costs_.Length; i++)
            {
                levelTotal += costs_[i];
            }

            return countMax_ * costs_[0] + levelTotal;
        }
    }
}
