/*
 * Represents one player's crosshair and loadout. It owns one PlayerWeapon per entry in
 * Stats.Weapons and keeps one as the active weapon, whose position is the crosshair. It also
 * tracks currency and shot statistics. Each frame, Update moves the crosshair from the left stick,
 * fires through the active weapon, applies recoil scaling, and handles reloading and weapon
 * switching. SetPlayerIndex has to run before Initialize, which reads the player index for the
 * start position; SetPosition places the per-player UI.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    class Reticle
    {
        Color color_;

        public ReticleAssets Assets { get { return assets_; } }
        /// <summary>
        /// The setter replaces the whole stats object; LastWaveStats uses it to restore a copy.
        /// </summary>
        public ReticleStats ReticleStats { get { return stats_; } set { stats_ = value; } }
        /// <summary>
        /// Writes the tracker directly, so unlike AddCurrency, setting Currency leaves
        /// CurrencyTotal in stats_ unchanged.
        /// </summary>
        public int Currency { get { return currencyTracker_.CurrencyHeld; } set { currencyTracker_.CurrencyHeld = value; } }
        public Color Color { get { return color_; } }
        public Vector2 UIPosition { get { return currencyTracker_.TextPosition; } }

        PlayerWeapon[] weapons_;
        int weaponIndex_;
        PlayerWeapon weapon_;

        int playerIndex_;

        /// <summary>
        /// Crosshair speed per second at full stick deflection, before any slowdown multiplier.
        /// </summary>
        float speed_ = 400.0f;

        Vector2 gamerTagPosition_;

        // Managers and assets
        CurrencyTracker currencyTracker_;
        ReticleAssets assets_;
        ReticleStats stats_;

        Sprite uiBackground_;
        Sprite uiWhiteRect_;

        /// <summary>
        /// Draw scale of the active weapon; it rises with each shot up to 1.2 and decays back to
        /// 1.0.
        /// </summary>
        float recoilScale_;

        public Reticle()
        {
            weapons_ = new PlayerWeapon[Stats.Weapons.Length];
            PlayerWeaponInfo[] weaponInfos = Stats.Weapons;
            for (int a = 0; a < weapons_.Length; ++a)
            {
                weapons_[a] = new PlayerWeapon(weaponInfos[a]);
            }
            currencyTracker_ = new CurrencyTracker();
            assets_ = new ReticleAssets();
            stats_ = new ReticleStats();

            uiBackground_ = new Sprite("playerUIBackground");
            uiWhiteRect_ = new Sprite("playerUIWhiteRect");
        }

        public void Initialize(int cash)
        {
            stats_.Initialize();
            // A cash value of 0 selects InitializeCampaign; any other value uses InitializeZero
            // before the cash is added below.
            if (cash == 0)
            {
                currencyTracker_.InitializeCampaign();
            }
            else
            {
                currencyTracker_.InitializeZero();
            }
            // The amount held after initialization counts toward lifetime totals. AddCurrency then
            // adds cash to both the tracker and the stats, so CurrencyTotal starts at held plus
            // cash.
            stats_.AddCurrency(currencyTracker_.CurrencyHeld);
            AddCurrency(cash);
            assets_.Initialize();

            foreach (var weapon in weapons_)
            {
                weapon.Initialize(0);
            }

            // Sets the active weapon; its position is overwritten just below with the player's
            // start point.
            SetWeapon(0);

            recoilScale_ = 1.0f;
            weapon_.Position = Stats.GetReticlePosition(playerIndex_);
            weapon_.Scale = recoilScale_;
        }

        public void SetPlayerIndex(int playerIndex)
        {
            playerIndex_ = playerIndex;
            color_ = Stats.PlayerColors[playerIndex];
            uiWhiteRect_.Color = color_;
            for (int a = 0; a < weapons_.Length; ++a)
            {
                weapons_[a].SetColor(color_);
            }
        }

        public void SetPosition()
        {
            Vector2 uiPosition = Stats.GetWeaponUIPosition(playerIndex_);
            foreach (var weapon in weapons_)
            {
                weapon.SetPosition(uiPosition);
            }
            currencyTracker_.SetPosition(uiPosition);

            uiBackground_.Position = uiPosition;

            gamerTagPosition_ = uiPosition + Stats.WeaponUIGamerTagOffset;
            uiWhiteRect_.Position = gamerTagPosition_;
        }

        public void Reset()
        {
            foreach (var weapon in weapons_)
            {
                weapon.Reset();
            }
            currencyTracker_.Reset();
        }

        public void Update(float dt, InputManager input, BulletManager bulletManager, EnemyManager enemyManager,
            ParticleManager particleManager)
        {
            float multiplier = 1.0f;

            Vector2 autoAimPosition = Vector2.Zero;
            // With auto-aim on, a weapon with a damage radius under 8 slows to 60% over an enemy;
            // with it off, holding the left trigger slows to 50%.
            if (Global.AutoAimAllowed)
            {
                foreach (var enemy in enemyManager.Enemies)
                {
                    if (weapon_.DamageRadius < 8)
                    {
                        if (enemy.CollidesWithSlow(weapon_.Position, weapon_.DamageRadius, ref autoAimPosition))
                        {
                            multiplier = 0.6f;
                        }
                    }
                }
            }
            else
            {
                if (input.IsButtonDown(Buttons.LeftTrigger))
                {
                    multiplier = 0.5f;
                }
            }

            // Example: full right stick with dt 1/60 moves 400/60, about 6.7 units, or about 3.3
            // with the trigger held. The result is clamped to 0–1280 by 0–720.
            Vector2 newPosition = weapon_.Position + input.LeftThumbStick * speed_ * multiplier * dt;
            if (newPosition.X < 0) { newPosition.X = 0; }
            if (newPosition.X > 1280) { newPosition.X = 1280; }
            if (newPosition.Y < 0) { newPosition.Y = 0; }
            if (newPosition.Y > 720) { newPosition.Y = 720; }
            weapon_.Position = newPosition;

            if (recoilScale_ != 1.0f)
            {
                // Decays at 1.25 per second, so going from the 1.2 cap back to 1.0 takes 0.16 s.
                recoilScale_ -= 1.25f * dt;
                if (recoilScale_ < 1.0f) { recoilScale_ = 1.0f; }
            }

            // Passes both the press edge and the held state of the right trigger. A true return
            // adds recoil and records shots.
            if (weapon_.Update(dt, input.IsButtonPressed(Buttons.RightTrigger), input.IsButtonDown(Buttons.RightTrigger), bulletManager,
                playerIndex_, weapon_.Position, weapon_.Position))
            {
                recoilScale_ += 0.2f;
                if (recoilScale_ > 1.2f) { recoilScale_ = 1.2f; }

                if (weapon_.IsShotgun)
                {
                    // A shotgun fire records one shot per bullet in the spread, NumShotgunBullets
                    // in all.
                    for (int a = 0; a < weapon_.NumShotgunBullets; ++a)
                    {
                        AddShot();
                    }
                }
                else
                {
                    AddShot();
                }
            }
            weapon_.Scale = recoilScale_;

            if (input.IsButtonPressed(Buttons.X))
            {
                weapon_.Reload();
            }

            if (input.IsButtonPressed(Buttons.Y))
            {
                SwitchWeapon();
            }

            currencyTracker_.Update(dt);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            weapon_.Draw(spriteBatch);
        }

        public void DrawUI(SpriteBatch spriteBatch, InputManager input)
        {
            uiBackground_.Draw(spriteBatch);
            uiWhiteRect_.Draw(spriteBatch);

            // Insets the outline 2 pixels inside the white rect, computed as if the sprite's
            // Position is its center.
            DrawHelper.DrawRectOutline(spriteBatch, 
                uiWhiteRect_.Position.X - uiWhiteRect_.SourceRect.Width / 2 + 2, 
                uiWhiteRect_.Position.Y - uiWhiteRect_.SourceRect.Height / 2 + 2,
                uiWhiteRect_.SourceRect.Width-4,
                uiWhiteRect_.SourceRect.Height-4,
                1, Color.Black);
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia14Bold, input.GamerTag, gamerTagPosition_);

            weapon_.DrawUI(spriteBatch);
            
            currencyTracker_.DrawUI(spriteBatch);
        }

        public void DrawDebug(SpriteBatch spriteBatch)
        {
            weapon_.DrawDebug(spriteBatch);
        }

        public void PurchaseWeapon(int weaponIndex)
        {
            assets_.PurchaseWeapon(weaponIndex);
            // Rebuilds the bought weapon at its current level and equips it at once.
            weapons_[weaponIndex].Initialize(assets_.GetWeaponLevel(weaponIndex));

            SetWeapon(weaponIndex);
        }

        public void SwitchWeapon()
        {
            // Searches forward with wraparound and stops on reaching the current index. Example:
            // with 4 weapons and index 1, it checks 2, 3 and 0; if none is unlocked, nothing
            // changes and no sound plays.
            for (int a = (weaponIndex_ + 1) % weapons_.Length;
                a != weaponIndex_;
                a = (a + 1) % weapons_.Length)
            {
                if (assets_.IsWeaponUnlocked(a))
                {
                    AudioManager.PlaySound("SwitchWeapon", 0.8f);
                    SetWeapon(a);
                    return;
                }
            }
        }

        void SetWeapon(int weaponIndex)
        {
            Vector2 reticlePosition = Vector2.Zero;

            // On the first call there is no active weapon yet, so the position starts at zero;
            // later switches carry the crosshair position over to the new weapon.
            if (weapon_ != null)
            {
                reticlePosition = weapon_.Position;
            }

            weaponIndex_ = weaponIndex;
            weapon_ = weapons_[weaponIndex_];

            weapon_.Position = reticlePosition;
        }

        public void AddCurrency(int value)
        {
            currencyTracker_.Add(value);
            stats_.AddCurrency(value);
        }

        public void SpendCurrency(int cost)
        {
            // Spending does not reduce CurrencyTotal in stats_, which counts only currency gained.
            currencyTracker_.Spend(cost);
        }

        public void AddShot()
        {
            stats_.AddShot();
        }

        public void AddHit()
        {
            stats_.AddHit();
        }

        public void AddKill()
        {
            stats_.AddKill();
        }
    }
}
