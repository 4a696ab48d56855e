/*
 * Holds the fixed stats for one house level: the shop, sprite and logo names, the price, the
 * health and the currency it pays out each wave, all set once in the constructor.
 */
namespace BlazeIt
{
    class HouseInfo
    {
        string shopName_; //Name of this item in the shop
        string name_;
        string logoName_;   //Name of logo to draw in shop
        int cost_;
        int maxHealth_;
        /// <summary>
        /// Total paid out each wave; House splits it into five trips.
        /// </summary>
        int currencyOutput_;

        public string ShopName
        {
            get { return shopName_; }
        }

        public string Name
        {
            get { return name_; }
        }

        public string LogoName
        {
            get { return logoName_; }
        }

        public int Cost
        {
            get { return cost_; }
        }

        public int MaxHealth
        {
            get { return maxHealth_; }
        }

        public int CurrencyOutput
        {
            get { return currencyOutput_; }
        }

        public HouseInfo(string shopName, string name, string logoName, int cost, int maxHealth, int currencyOutput)
        {
            shopName_ = shopName;
            name_ = name;
            logoName_ = logoName;
            cost_ = cost;
            maxHealth_ = maxHealth;
            currencyOutput_ = currencyOutput;
        }
    }
}
