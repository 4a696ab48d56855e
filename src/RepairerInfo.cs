/*
 * Holds fixed shop data for the repair helper: display name, logo sprite name, price, and the
 * repair amount and interval that Repairer.Initialize copies from Stats.Repairer. The constructor
 * sets every value once, and read-only properties expose them.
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
    class RepairerInfo
    {
        private string shopName_;
        public string ShopName { get { return shopName_; } }

        private string logoName_;
        public string LogoName { get { return logoName_; } }

        private int cost_;
        public int Cost { get { return cost_; } }

        private int strength_;
        public int Strength { get { return strength_; } }

        private float time_;
        public float Time { get { return time_; } }

        public RepairerInfo(string shopName, string logoName, int cost, int strength, float time)
        {
            shopName_ = shopName;
            logoName_ = logoName;
            cost_ = cost;
            strength_ = strength;
            time_ = time;
        }
    }
}
