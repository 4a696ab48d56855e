/*
 * Models a fortress built from a wall, a house and lists of bought units (dealers, gunners,
 * repairers, turrets, slowers, doters), all sharing one health pool whose maximum is the wall's
 * and the house's maximum health added together. Purchases and upgrades come in through
 * PurchaseAsset and UpgradeAsset, which first record them in Assets and then create the unit or
 * re-initialize the building. Update and Draw walk the buildings and every unit list each frame,
 * and the health bar is fed health_ and maxHealth_ on each Update and after heals. Initialize has
 * to run before play so that the maximum is computed and health is filled to it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class Fortress
    {
        public static AddCurrencyEventHandler AddCurrency;

        Assets assets_;
        /// <summary>
        /// Shared hit points for the whole fortress. Damage keeps this at 0 or above, and Repair
        /// and Heal cap it at maxHealth_, but the public setter and UpdateMaxHealth apply no clamp.
        /// </summary>
        int health_;
        int maxHealth_;
        /// <summary>
        /// The house's output plus every dealer's output, recomputed only by UpdateCurrencyOutput,
        /// which runs only from Reset.
        /// </summary>
        int currencyOutput_;
        Wall wall_;
        House house_;
        List<Dealer> dealers_;
        List<Gunner> gunners_;
        List<Repairer> repairers_;
        /// <summary>
        /// Turrets and doters reuse the Gunner class; AddTurret and AddDoter tell them apart only
        /// by the GunnerType passed to Initialize.
        /// </summary>
        List<Gunner> turrets_;
        List<Slower> slowers_;
        List<Gunner> doters_;
        FortressHealthBar healthBar_;


        public Assets Assets { get { return assets_; } }
        public int Health
        {
            get { return health_; }
            set { health_ = value; }
        }
        public int MissingHealth
        {
            get { return maxHealth_ - health_; }
        }
        public int CurrencyOutput
        {
            get { return currencyOutput_; }
        }

        public Fortress()
        {
            // Construct objects
            assets_ = new Assets();
            wall_ = new Wall(Stats.WallPosition);
            house_ = new House(Stats.HousePosition);
            dealers_ = new List<Dealer>();
            gunners_ = new List<Gunner>();
            repairers_ = new List<Repairer>();
            turrets_ = new List<Gunner>();
            slowers_ = new List<Slower>();
            doters_ = new List<Gunner>();
            // This subscribes to a static event, so Repair runs whenever any Repairer raises it,
            // and each Fortress constructed adds one more handler.
            Repairer.Repair += Repair;
            healthBar_ = new FortressHealthBar();

            // Setup objects
            healthBar_.SetPosition(Stats.FortressHealthPosition);


            // Super dirty way of doing this but works
            wall_.LayerDepth = 0.1999f;
            house_.LayerDepth = 0.14f;
            
        }

        public void Initialize()
        {
            assets_.Initialize();
            // Buildings restart at level 0 and every unit list is emptied before Reset, so Reset
            // touches only the wall and house. HealFull must come after UpdateMaxHealth so that
            // health equals the newly computed maximum.
            wall_.Initialize(0);
            house_.Initialize(0);
            dealers_.Clear();
            gunners_.Clear();
            repairers_.Clear();
            turrets_.Clear();
            doters_.Clear();
            slowers_.Clear();
            

            Reset();    // Reset objects
            UpdateMaxHealth();  // Update health
            HealFull();
        }

        public void Reset()
        {
            // Reset objects
            wall_.Reset();
            house_.Reset();

            foreach(Dealer dealer in dealers_)
            {
                dealer.Reset();
            }
            foreach(Gunner gunner in gunners_)
            {
                gunner.Reset();
            }

            foreach(Repairer repairer in repairers_)
            {
                repairer.Reset();
            }

            foreach(Gunner turret in turrets_)
            {
                turret.Reset();
            }
            foreach(Slower slower in slowers_)
            {
                slower.Reset();
            }
            foreach(Gunner doter in doters_)
            {
                doter.Reset();
            }

            // Recomputing here keeps maxHealth_ and currencyOutput_ in step with the buildings'
            // current stats, but health_ itself is not adjusted.
            UpdateMaxHealth();  // Update health
            UpdateCurrencyOutput();
        }

        public void Update(float dt, BulletManager bulletManager, EnemyManager enemyManager, ParticleManager particleManager)
        {
            // Update objects
            wall_.Update(dt);
            house_.Update(dt);

            foreach (Dealer dealer in dealers_)
            {
                dealer.Update(dt);
            }
            foreach (Gunner gunner in gunners_)
            {
                gunner.Update(dt, bulletManager, enemyManager, particleManager);
            }

            foreach (Repairer repairer in repairers_)
            {
                repairer.Update(dt);
            }
            foreach (Gunner turret in turrets_)
            {
                turret.Update(dt, bulletManager, enemyManager, particleManager);
            }
            
            // Reset enemy speeds
            foreach (Enemy enemy in enemyManager.Enemies)
            {
                // Every enemy's speed is reset before any slower updates, so whatever the slowers
                // set this frame lasts only until the next frame's reset.
                enemy.SetNormalSpeed();
            }
            foreach (Slower slower in slowers_)
            {
                slower.Update(dt, enemyManager);
            }

            foreach (Gunner doter in doters_)
            {
                doter.Update(dt, bulletManager, enemyManager, particleManager);
            }

            // Update health bar
            healthBar_.Update(dt, health_, maxHealth_);

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Calls go doters, house, gunners, turrets, slowers, repairers, dealers, then wall;
            // reordering them can change which sprites overlap when the batch draws in call order.
            foreach (Gunner doter in doters_)
            {
                doter.Draw(spriteBatch);
            }
            house_.Draw(spriteBatch);
            foreach (Gunner gunner in gunners_)
            {
                gunner.Draw(spriteBatch);
            }

            foreach (Gunner turret in turrets_)
            {
                turret.Draw(spriteBatch);
            }

            foreach (Slower slower in slowers_)
            {
                slower.Draw(spriteBatch);
            }

            foreach (Repairer repairer in repairers_)
            {
                repairer.Draw(spriteBatch);
            }

            foreach (Dealer dealer in dealers_)
            {
                dealer.Draw(spriteBatch);
            }
            wall_.Draw(spriteBatch);
        }

        public void DrawUI(SpriteBatch spriteBatch)
        {
            healthBar_.Draw(spriteBatch);
        }

        public void Damage(int damage)
        {
            // Health is floored at 0, e.g. 30 health taking 50 damage ends at 0. The bar is not
            // refreshed here and picks up the change on the next Update.
            health_ -= damage;
            if(health_ < 0)
            {
                health_ = 0;
            }
        }


        public void Repair(int strength)
        {
            // Reached through the Repairer.Repair event. The result is capped at maxHealth_, e.g.
            // 95 of 100 plus 10 gives 100, but unlike Heal there is no lower bound, so a negative
            // strength can push health below 0.
            health_ += strength;
            if(health_ > maxHealth_)
            {
                health_ = maxHealth_;
            }
        }

        private void UpdateMaxHealth()
        {
            // health_ is left as it is, so callers raise it afterwards with Heal or HealFull where
            // needed.
            maxHealth_ = wall_.MaxHealth + house_.MaxHealth;
            healthBar_.Update(0, health_, maxHealth_);
        }

        private void UpdateCurrencyOutput()
        {
            // Starts from the house's output and adds each dealer's; with no dealers the total is
            // the house output alone.
            currencyOutput_ = house_.CurrencyOutput;
            foreach (Dealer dealer in dealers_)
            {
                currencyOutput_ += dealer.CurrencyOutput;
            }
        }
        public void Heal(int strength)
        {
            // Bounded by Global.Clamp between 0 and maxHealth_, e.g. 80 of 100 healed by 50 gives
            // 100.
            health_ = Global.Clamp(health_ + strength, 0, maxHealth_);
            healthBar_.Update(0, health_, maxHealth_);
        }

        private void HealFull()
        {
            health_ = maxHealth_;
            healthBar_.Update(0, health_, maxHealth_);
        }


        public void UpgradeAsset(AssetType type)
        {
            // Assets is updated first so that GetLevel returns the new level. Only HOUSE and WALL
            // change a building here; other types update only Assets.
            assets_.UpgradeAsset(type);

            int level = assets_.GetLevel(type);

            switch(type)
            {
                case AssetType.HOUSE: UpgradeHouse(level); break;
                case AssetType.WALL: UpgradeWall(level); break;
            }
        }
        



        private void UpgradeHouse(int level)
        {
            house_.Initialize(level);
            UpdateMaxHealth();
            // The heal equals the stat gap between the new level and the previous one, so an
            // upgrade adds its extra health without refilling damage, e.g. levels with 100 and 150
            // max health add 50. The level must be at least 1, since level 0 would index -1.
            int healthToAdd = Stats.Houses[level].MaxHealth - Stats.Houses[level - 1].MaxHealth;
            Heal(healthToAdd);
        }

        private void UpgradeWall(int level)
        {
            wall_.Initialize(level);
            UpdateMaxHealth();
            // Same pattern as UpgradeHouse, read from the wall stats table.
            int healthToAdd = Stats.Walls[level].MaxHealth - Stats.Walls[level - 1].MaxHealth;
            Heal(healthToAdd);
        }


        public void PurchaseAsset(AssetType type)
        {
            // Assets records the purchase before the unit is created; types not listed in the
            // switch change only Assets.
            assets_.PurchaseAsset(type);
            switch(type)
            {
                case AssetType.DEALER: AddDealer(); break;
                case AssetType.GUNNER: AddGunner(); break;
                case AssetType.REPAIRER: AddRepairer(); break;
                case AssetType.TURRET: AddTurret(); break;
                case AssetType.SLOWER: AddSlower(); break;
                case AssetType.DOTER: AddDoter(); break;
            }
        }

        private void AddDealer()
        {
            // The current count picks the slot, so the nth dealer bought goes to
            // DealerPositions[n]. Buying more than the table has slots indexes out of range and
            // throws, and the other Add methods follow the same scheme.
            int num = dealers_.Count;
            Dealer newDealer = new Dealer(Stats.DealerPositions[num]);
            newDealer.Initialize();
            dealers_.Add(newDealer);
        }

        private void AddGunner()
        {
            int num = gunners_.Count;
            Gunner newGunner = new Gunner(Stats.GunnerPositions[num]);
            newGunner.Initialize(GunnerType.NORMAL);
            gunners_.Add(newGunner);
        }

        private void AddRepairer()
        {
            int num = repairers_.Count;
            Repairer newRepairer = new Repairer(Stats.RepairerPositions[num]);
            // Only the first repairer bought is initialized with true.
            newRepairer.Initialize(num == 0);
            repairers_.Add(newRepairer);
        }

        private void AddTurret()
        {
            int num = turrets_.Count;
            Gunner newTurret = new Gunner(Stats.TurretPositions[num]);
            newTurret.Initialize(GunnerType.TURRET);
            turrets_.Add(newTurret);
        }

        private void AddSlower()
        {
            int num = slowers_.Count;
            Slower newSlower = new Slower(Stats.SlowerPositions[num]);
            newSlower.Initialize();
            slowers_.Add(newSlower);
        }

        private void AddDoter()
        {
            int num = doters_.Count;
            // Doters use DoterPositions slots and are Gunners initialized as DOTER.
            Gunner newDoter = new Gunner(Stats.DoterPositions[num]);
            newDoter.Initialize(GunnerType.DOTER);
            doters_.Add(newDoter);
        }
    }
}
