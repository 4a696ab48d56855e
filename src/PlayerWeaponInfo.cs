/*
 * An unchanging record describing a player weapon: names, logos, description, sound name, shot
 * offset, and parallel arrays of per-level WeaponInfo and upgrade costs. The arrays are stored and
 * returned by reference, so changes made through the properties affect every holder.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Diagnostics;

namespace BlazeIt
{
    class PlayerWeaponInfo
    {
        private string weaponName_;
        private string logoName_;
        private string shopLogoName_;
        private string description_;
        private string soundName_;
        private Vector2 shotOffset_;
        private WeaponInfo[] weaponLevels_;
        private int[] upgradeCosts_;

        public string WeaponName { get { return weaponName_; } }
        public string LogoName { get { return logoName_; } }
        public string ShopLogoName { get { return shopLogoName_; } }
        public string Description { get { return description_; } }
        public string SoundName { get { return soundName_; } }
        public Vector2 ShotOffset { get { return shotOffset_; } }
        public WeaponInfo[] WeaponLevels { get { return weaponLevels_; } }
        public int[] UpgradeCosts { get { return upgradeCosts_; } }

        public PlayerWeaponInfo(string weaponName, string logoName, string shopLogoName,
            string description, string soundName, Vector2 shotOffset, 
            WeaponInfo[] weaponLevels, int[] upgradeCosts)
        {
            this.weaponName_ = weaponName;
            this.logoName_ = logoName;
            this.shopLogoName_ = shopLogoName;
            this.description_ = description;
            this.soundName_ = soundName;
            this.shotOffset_ = shotOffset;
            this.weaponLevels_ = weaponLevels;
            this.upgradeCosts_ = upgradeCosts;

            // This requires one upgrade cost per level. Debug.Assert calls are removed from
            // release builds, so the check only runs in debug builds, where a null array throws
            // here.
            System.Diagnostics.Debug.Assert(weaponLevels.Length == upgradeCosts.Length);
        }
    }
}
