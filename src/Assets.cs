/*
 * Holds one Asset per AssetType in an array indexed by the enum's integer value. Each Asset is
 * built from the Stats tables, and cost, count and level queries are forwarded to it. Spending is
 * also summed over three fixed groups: house and wall, support, and damage. Current totals for
 * health, damage, income, repair and slowing come from counts and levels checked against Stats.
 * Initialize must run before play so that single items start owned.
 */
using System;

namespace BlazeIt
{
    enum AssetType
    {
        HOUSE,
        WALL,
        DEALER,
        GUNNER,
        REPAIRER,
        TURRET,
        SLOWER,
        DOTER,
    }

    class Assets
    {

        Asset[] assets_;
        /// <summary>
        /// Together these three groups cover all eight types, each exactly once, for the spending
        /// totals.
        /// </summary>
        AssetType[] houseTypes_ = { AssetType.HOUSE, AssetType.WALL };
        AssetType[] supportTypes_ = { AssetType.DEALER, AssetType.REPAIRER, AssetType.SLOWER };
        AssetType[] damageTypes_ = { AssetType.GUNNER, AssetType.TURRET, AssetType.DOTER };

        public Assets()
        {
            // The array is sized to the eight AssetType values, and every slot is filled below, so
            // the indexed lookups never find null.
            assets_ = new Asset[8];

            // House and wall prices come from their per-level Stats entries. Entry 0 is the base
            // price and later entries are upgrade prices. A countMax of 0 makes each one a single
            // owned item.
            int[] houseCosts = new int[Stats.Houses.Length];
            for (int i = 0; i < houseCosts.Length; i++)
            {
                houseCosts[i] = Stats.Houses[i].Cost;
            }
            assets_[(int)AssetType.HOUSE] = new Asset(0, houseCosts);

            int[] wallCosts = new int[Stats.Walls.Length];
            for (int i = 0; i < wallCosts.Length; i++)
            {
                wallCosts[i] = Stats.Walls[i].Cost;
            }
            assets_[(int)AssetType.WALL] = new Asset(0, wallCosts);

            // Each unit type has one price and so no upgrade levels, and its count is capped at
            // its Stats maximum.
            assets_[(int)AssetType.DEALER] = new Asset(Stats.MaxDealers, Stats.Dealer.Cost);
            assets_[(int)AssetType.GUNNER] = new Asset(Stats.MaxGunners, Stats.Gunner.Cost);
            assets_[(int)AssetType.REPAIRER] = new Asset(Stats.MaxRepairers, Stats.Repairer.Cost);
            assets_[(int)AssetType.TURRET] = new Asset(Stats.MaxTurrets, Stats.Turret.Cost);
            assets_[(int)AssetType.SLOWER] = new Asset(Stats.MaxSlowers, Stats.Slower.Cost);
            assets_[(int)AssetType.DOTER] = new Asset(Stats.MaxDoters, Stats.Doter.Cost);
        }

        public void Initialize()
        {
            foreach(Asset asset in assets_)
            {
                asset.Initialize();
            }
        }

        public void PurchaseAsset(AssetType assetType)
        {
            assets_[(int)assetType].Purchase();
        }

        public void UpgradeAsset(AssetType assetType)
        {
            assets_[(int)assetType].Upgrade();
        }

        public int GetLevel(AssetType assetType)
        {
            return assets_[(int)assetType].Level;
        }

        public int GetLevelMax(AssetType assetType)
        {
            return assets_[(int)assetType].LevelMax;
        }

        public int GetCount(AssetType assetType)
        {
            return assets_[(int)assetType].Count;
        }

        public int GetCountMax(AssetType assetType)
        {
            return assets_[(int)assetType].CountMax;
        }

        public int GetPurchaseCost(AssetType assetType)
        {
            return assets_[(int)assetType].GetPurchaseCost();
        }

        public int GetUpgradeCost(AssetType assetType)
        {
            return assets_[(int)assetType].GetUpgradeCost();
        }

        public int GetHouseTotalSpent()
        {
            return GetTotalSpent(houseTypes_);
        }

        public int GetHouseMaximumSpent()
        {
            return GetMaximumSpent(houseTypes_);
        }

        public int GetSupportTotalSpent()
        {
            return GetTotalSpent(supportTypes_);
        }

        public int GetSupportMaximumSpent()
        {
            return GetMaximumSpent(supportTypes_);
        }

        public int GetDamageTotalSpent()
        {
            return GetTotalSpent(damageTypes_);
        }

        public int GetDamageMaximumSpent()
        {
            return GetMaximumSpent(damageTypes_);
        }

        int GetTotalSpent(AssetType[] assetTypes)
        {
            int total = 0;
            foreach (AssetType assetType in assetTypes)
            {
                total += assets_[(int)assetType].GetTotalSpent();
            }
            return total;
        }

        int GetMaximumSpent(AssetType[] assetTypes)
        {
            int total = 0;
            foreach (AssetType assetType in assetTypes)
            {
                total += assets_[(int)assetType].GetMaximumSpent();
            }
            return total;
        }

        public int GetTotalHp()
        {
            // Health depends only on the current house and wall levels.
            return Stats.Houses[GetLevel(AssetType.HOUSE)].MaxHealth +
                Stats.Walls[GetLevel(AssetType.WALL)].MaxHealth;
        }

        public int GetTotalDamage()
        {
            // Each damage unit adds its weapon's DPS. For example, 3 gunners at 10 DPS plus 1
            // turret at 25 give 55.
            return GetCount(AssetType.GUNNER) * Stats.Gunner.Weapon.GetDPS() +
                GetCount(AssetType.TURRET) * Stats.Turret.Weapon.GetDPS() +
                GetCount(AssetType.DOTER) * Stats.Doter.Weapon.GetDPS();
        }

        public int GetTotalCurrencyOutput()
        {
            // Income is the current house level's output plus a fixed amount for each dealer.
            return Stats.Houses[GetLevel(AssetType.HOUSE)].CurrencyOutput +
                GetCount(AssetType.DEALER) * Stats.Dealer.CurrencyOutput;
        }

        public int GetTotalRepairRate()
        {
            // This is count times strength over time, with any fraction dropped. For example, 3
            // repairers of strength 10 with time 4 give 7.
            return (int)(GetCount(AssetType.REPAIRER) * Stats.Repairer.Strength /
                Stats.Repairer.Time);
        }

        public int GetTotalSlowRate()
        {
            // The result is a whole percentage in which each slower contributes (1 - Strength) *
            // 100. For example, 2 slowers at strength 0.8 give round(2 * 0.2 * 100) = 40.
            return (int)Math.Round(GetCount(AssetType.SLOWER) *
                (1.0f - Stats.Slower.Strength) * 100.0f);
        }
    }
}
