/*
 * Checks the shop and scoring rules directly on the model objects, with no game loop running. Each
 * test builds its own assets or leaderboards and calls Initialize before it queries anything. The
 * constructor fills the shared Stats tables first, because the fortress and weapon tests compare
 * their results against those tables.
 */
using System.Linq;
using Xunit;

namespace BlazeIt.Tests
{
    // Rules of costs, limits and high scores, without the game running.
    public class RuleTests
    {
        public RuleTests()
        {
            // xUnit creates a new instance for every test, so the Stats tables are set up again
            // before each one.
            Stats.Initialize();
        }

        [Fact]
        public void AnAssetSellsUpToItsCountAndUpgradesUpToItsLastLevel()
        {
            // Count 2 at price 100: two purchases use up the count, after which the purchase cost
            // reads 0 and the total spent is 2 × 100 = 200.
            Asset counted = new Asset(2, 100);
            counted.Initialize();
            Assert.Equal(100, counted.GetPurchaseCost());
            counted.Purchase();
            counted.Purchase();
            Assert.Equal(0, counted.GetPurchaseCost());
            Assert.Equal(200, counted.GetTotalSpent());

            // With a level price list, the asset starts owned (count 1, purchase cost 0). The
            // upgrade cost is the next level's price: 200, then 400, then 0 at the last level. So
            // spent is 0 + 200 + 400 = 600, which is also the maximum.
            Asset levelled = new Asset(0, new[] { 0, 200, 400 });
            levelled.Initialize();
            Assert.Equal(1, levelled.Count);
            Assert.Equal(0, levelled.GetPurchaseCost());
            Assert.Equal(200, levelled.GetUpgradeCost());
            levelled.Upgrade();
            Assert.Equal(400, levelled.GetUpgradeCost());
            levelled.Upgrade();
            Assert.Equal(0, levelled.GetUpgradeCost());
            Assert.Equal(600, levelled.GetTotalSpent());
            Assert.Equal(600, levelled.GetMaximumSpent());
        }

        [Fact]
        public void FortressAssetsPriceTheShopAndAddUpItsTotals()
        {
            Assets assets = new Assets();
            assets.Initialize();
            // A fresh fortress is at house level 0, so the first upgrade costs Houses[1] and
            // buying another house costs nothing.
            Assert.Equal(Stats.Houses[1].Cost, assets.GetUpgradeCost(AssetType.HOUSE));
            Assert.Equal(0, assets.GetPurchaseCost(AssetType.HOUSE));
            Assert.Equal(Stats.Gunner.Cost, assets.GetPurchaseCost(AssetType.GUNNER));
            Assert.Equal(Stats.DealerPositions.Length, assets.GetCountMax(AssetType.DEALER));
            Assert.Equal(Stats.Houses[0].MaxHealth + Stats.Walls[0].MaxHealth, assets.GetTotalHp());

            assets.UpgradeAsset(AssetType.HOUSE);
            assets.PurchaseAsset(AssetType.DEALER);
            assets.PurchaseAsset(AssetType.SLOWER);
            assets.PurchaseAsset(AssetType.REPAIRER);
            assets.PurchaseAsset(AssetType.TURRET);
            // The upgrade swaps level 0's house health for level 1's. The wall term stays at level
            // 0.
            Assert.Equal(Stats.Houses[1].MaxHealth + Stats.Walls[0].MaxHealth, assets.GetTotalHp());
            Assert.Equal(Stats.Houses[1].CurrencyOutput + Stats.Dealer.CurrencyOutput, assets.GetTotalCurrencyOutput());
            Assert.Equal(15, assets.GetTotalSlowRate());
            Assert.Equal(1, assets.GetTotalRepairRate());
            Assert.Equal(Stats.Turret.Weapon.GetDPS(), assets.GetTotalDamage());
            // The turret is bought above but appears in neither the house total nor the support
            // total.
            Assert.Equal(Stats.Houses[1].Cost, assets.GetHouseTotalSpent());
            Assert.Equal(Stats.Dealer.Cost + Stats.Slower.Cost + Stats.Repairer.Cost, assets.GetSupportTotalSpent());
        }

        [Fact]
        public void OnlyThePistolIsUnlockedAtFirstAndEachWeaponUnlocksThenUpgrades()
        {
            ReticleAssets assets = new ReticleAssets();
            assets.Initialize();
            Assert.True(assets.IsWeaponUnlocked(0));
            // The pistol is already unlocked, so its next price is level 1. The locked weapon's
            // price is its level 0 entry, which acts as the unlock cost.
            Assert.Equal(Stats.Weapons[0].UpgradeCosts[1], assets.GetWeaponCost(0));
            Assert.False(assets.IsWeaponUnlocked(1));
            Assert.Equal(Stats.Weapons[1].UpgradeCosts[0], assets.GetWeaponCost(1));

            assets.PurchaseWeapon(1);
            Assert.True(assets.IsWeaponUnlocked(1));
            Assert.Equal(0, assets.GetWeaponLevel(1));
            Assert.Equal(Stats.Weapons[1].UpgradeCosts[1], assets.GetWeaponCost(1));
            // After unlocking at level 0, these purchases raise the weapon to its maximum level.
            // Its cost then reads 0, and the total is the whole cost list; the pistol adds
            // nothing.
            for (int level = 1; level <= assets.GetWeaponLevelMax(1); level++)
            {
                assets.PurchaseWeapon(1);
            }
            Assert.Equal(0, assets.GetWeaponCost(1));
            Assert.Equal(Stats.Weapons[1].UpgradeCosts.Sum(), assets.GetWeaponsTotalSpent());
        }

        [Fact]
        public void HighScoresRankByWavesThenKillsThenCashAndKeepEightPerMode()
        {
            Leaderboards leaderboards = new Leaderboards(true);
            // Same waves and kills as "Less" but more cash, so "Bank" ranks above it. "Kills" has
            // one more kill and ranks above both despite less cash.
            leaderboards.Add(new GameStats("Bank", 4, 0, 0, 0, 10, 900), GameMode.CAMPAIGN);
            leaderboards.Add(new GameStats("Kills", 4, 0, 0, 0, 11, 100), GameMode.CAMPAIGN);
            leaderboards.Add(new GameStats("Waves", 5, 0, 0, 0, 0, 0), GameMode.CAMPAIGN);
            leaderboards.Add(new GameStats("Less", 4, 0, 0, 0, 10, 800), GameMode.CAMPAIGN);
            // Nine scores are added in all, so one "Low" entry is dropped to keep eight.
            for (int a = 0; a < 5; a++)
            {
                leaderboards.Add(new GameStats("Low", 1, 0, 0, 0, 0, 0), GameMode.CAMPAIGN);
            }

            Assert.Equal(new[] { "Waves", "Kills", "Bank", "Less", "Low", "Low", "Low", "Low" },
                leaderboards.campaignStats_.Select(s => s.gamerTag_));
            // The zerg board received no scores, yet still holds eight entries.
            Assert.Equal(Enumerable.Repeat("????????", 8), leaderboards.zergStats_.Select(s => s.gamerTag_));
        }
    }
}
