/*
 * Keeps one Asset per entry in Stats.Weapons, indexed the same way, to track whether each weapon
 * is unlocked and at which level. Purchase and cost queries branch the same way: a locked weapon
 * is purchased, an unlocked one is upgraded. The totals sum what was spent and the most that could
 * be spent across all weapons.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace BlazeIt
{
    class ReticleAssets
    {
        // weapon levels = retical levels
        private Asset[] weaponAssets_;

        public ReticleAssets()
        {
            // Every method indexes this array by weapon index, so an index outside Stats.Weapons
            // throws IndexOutOfRangeException.
            this.weaponAssets_ = new Asset[Stats.Weapons.Length];
            for (int i = 0; i < Stats.Weapons.Length; i++)
            {
                // The costs are copied into a new array, so the Asset does not share the array
                // held by Stats.
                int[] upgradeCosts = new int[Stats.Weapons[i].UpgradeCosts.Length];
                for (int u = 0; u < upgradeCosts.Length; u++)
                {
                    upgradeCosts[u] = Stats.Weapons[i].UpgradeCosts[u];
                }

                // The first weapon gets 0 as the Asset's first argument, and every other weapon
                // gets 1.
                int countMax = (i == 0) ? 0 : 1; // start with first retical if it isn't the initial weapon

                this.weaponAssets_[i] = new Asset(countMax, upgradeCosts);
            }
        }

        public void Initialize()
        {
            foreach (Asset item in this.weaponAssets_)
            {
                item.Initialize();
            }
        }

        public int GetWeaponLevel(int weaponIndex)
        {
            return weaponAssets_[weaponIndex].Level;
        }

        public int GetWeaponLevelMax(int weaponIndex)
        {
            return weaponAssets_[weaponIndex].LevelMax;
        }

        public void PurchaseWeapon(int weaponIndex)
        {
            if (!this.IsWeaponUnlocked(weaponIndex))
            {
                weaponAssets_[weaponIndex].Purchase();
            }
            else
            {
                weaponAssets_[weaponIndex].Upgrade();
            }
        }

        public bool IsWeaponUnlocked(int weaponIndex)
        {
            // A nonzero Count is what counts as unlocked. PurchaseWeapon and GetWeaponCost both
            // branch on it, so the cost reported matches the action a purchase takes.
            return (weaponAssets_[weaponIndex].Count != 0);
        }

        public int GetWeaponCost(int weaponIndex)
        {
            if (!this.IsWeaponUnlocked(weaponIndex))
            {
                return weaponAssets_[weaponIndex].GetPurchaseCost();
            }
            else
            {
                return weaponAssets_[weaponIndex].GetUpgradeCost();
            }
        }

        public int GetWeaponsTotalSpent()
        {
            int totalCost = 0;
            foreach (Asset item in this.weaponAssets_)
            {
                totalCost += item.GetTotalSpent();
            }

            return totalCost;
        }

        public int GetWeaponsMaximumSpent()
        {
            int totalCost = 0;
            foreach (Asset item in this.weaponAssets_)
            {
                totalCost += item.GetMaximumSpent();
            }

            return totalCost;
        }
    }
}
