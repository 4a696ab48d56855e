/*
 * Holds the stats for a slower. It adds a shop label and a slow strength to the name, logo and
 * cost of a passive friend, and Assets turns the strength into a percentage as (1 - strength) *
 * 100.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class SlowerInfo : PassiveFriendInfo
    {
        float strength_;
        string shopName_;

        public string ShopName
        {
            get { return shopName_; }
        }

        public float Strength
        {
            get { return strength_; }
        }

        public SlowerInfo(string shopName, string name, string logoName, int cost, float strength)
            : base(name, logoName, cost)
        {
            shopName_ = shopName;
            strength_ = strength;
        }
    }
}
