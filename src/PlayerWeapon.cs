/*
 * Extends Weapon for a gun held by a player. It takes its stats from a table indexed by level,
 * plays sounds when it fires or reloads, and keeps an AmmoBar that follows the weapon. Separate UI
 * drawing shows a logo and an ammo/max readout at the position set by SetPosition.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class PlayerWeapon : Weapon
    {
        PlayerWeaponInfo info_;
        String weaponName_;
        String soundName_;
        Sprite logoSprite_;
        Vector2 ammoPosition_;
        Vector2 shotOffset_;
        AmmoBar ammoBar_;

        public PlayerWeapon(PlayerWeaponInfo info)
        {
            info_ = info;
            weaponName_ = info_.WeaponName;
            soundName_ = info.SoundName;
            shotOffset_ = info.ShotOffset;
            logoSprite_ = new Sprite(info_.LogoName);
            ammoBar_ = new AmmoBar();
        }

        public void Initialize(int level)
        {
            // The level value indexes info_.WeaponLevels, so it must lie within that array.
            base.Initialize(info_.WeaponLevels[level], false);
        }

        public void SetColor(Color color)
        {
            Color = color;
            ammoBar_.SetColor(color);
        }

        public override bool Update(float dt, bool pressed, bool down, BulletManager bulletManager, int playerIndex, Vector2 sPosition, Vector2 ePosition)
        {
            // The caller's start and end positions are both replaced by the weapon's own position
            // plus the shot offset.
            bool fired = base.Update(dt, pressed, down, bulletManager, playerIndex, position_ + shotOffset_, position_ + shotOffset_);
            if (fired && soundName_ != "")
            {
                AudioManager.PlaySound(soundName_);
            }

            // The bar is refreshed on every update, whether or not a shot was fired, from the base
            // class's ammo and reload fields.
            ammoBar_.Update(dt, position_, ammo_, maxAmmo_, reloading_, reloadTimer_, reloadTime_);
            return fired;
        }

        public override bool Reload()
        {
            bool reloaded = base.Reload();
            if (reloaded)
            {
                // The reload sound plays only when the base Reload returns true.
                AudioManager.PlaySound("ReloadA");
            }
            return reloaded;
        }

        public void SetPosition(Vector2 position)
        {
            logoSprite_.Position = position + Stats.WeaponUILogoOffset;
            ammoPosition_ = position + Stats.WeaponUIAmmoOffset;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            ammoBar_.Draw(spriteBatch);
        }

        public void DrawUI(SpriteBatch spriteBatch)
        {
            logoSprite_.Draw(spriteBatch);
            // The text reads ammo/max, for example 7/12, and is centred on the ammo position.
            DrawHelper.DrawCenteredText(spriteBatch, Fonts.Georgia14Bold,
                ammo_.ToString() + "/" + maxAmmo_.ToString(),
                ammoPosition_, Color.White);
        }

        public void DrawDebug(SpriteBatch spriteBatch)
        {
        }
    }
}
