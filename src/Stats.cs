/*
 * Holds the game's fixed tuning data in one static class: screen coordinates for menus, the HUD
 * and the shop, a fifteen-wave campaign and a separate single zerg wave, player weapons with
 * per-level data, house and wall tiers, helper units with their placement slots, and an enemy
 * table keyed by name. Nearly every value is set by a field initializer and exposed through a
 * read-only property or a small lookup method. Initialize is the only method that writes state: it
 * builds gunnerPositions_ and rewrites the X of each dealer slot, so it must run before gunner
 * slots are read. Several placements share the slope 0.3816, deriving X from Y along a slanted
 * line in GetWallPositionX, the dealer slots and the gunner slots. GetFieldLayerDepth maps a Y
 * inside the enemy band onto a depth range the caller gives.
 */
namespace BlazeIt
{
    #region Using Statements

    using System;
    using System.Collections.Generic;

    using Microsoft.Xna.Framework;

    #endregion

    /// <summary>
    /// Being static, every member is process-wide shared state. The array and dictionary properties
    /// hand out the stored objects themselves, so a write through one of them is seen by every
    /// later reader. The Vector2 and Color properties return struct copies that callers cannot
    /// change in place.
    /// </summary>
    internal static class Stats
    {        
        /// <summary>
        /// Lower edge of the Y band used by GetFieldLayerDepth; a Y equal to this value maps
        /// exactly to that method's start argument.
        /// </summary>
        private static float enemyMinPositionY_ = 320f;

        /// <summary>
        /// Upper edge of the band; the band is 700 - 320 = 380 units tall, which is the constant
        /// divisor in GetFieldLayerDepth. Keep it different from the lower edge or that division
        /// becomes zero.
        /// </summary>
        private static float enemyMaxPositionY_ = 700f;

        /// <summary>
        /// Four colors, the same count as weaponUIPositions_ and reticlePositions_. Indexing any of
        /// these three arrays with a value outside 0 to 3 throws IndexOutOfRangeException.
        /// </summary>
        private static Color[] playerColors_ = new Color[]
        {
            new Color(244, 18, 19),
            new Color(27, 107, 36),
            new Color(255, 161, 1),
            new Color(3, 92, 238)
        };
        
        private static Color generalMenuItemSelectedColor_ = Color.Black;

        private static Color generalMenuItemUnselectedColor_ = Color.Black;

        private static Vector2 generalMenuTitlePosition_ = new Vector2(128f, 82f);

        /// <summary>
        /// The select and back labels share X 152 and sit 60 units apart on Y, 588 and 648.
        /// </summary>
        private static Vector2 generalMenuSelectPosition_ = new Vector2(152f, 588f);

        private static Vector2 generalMenuBackPosition_ = new Vector2(152f, 648f);

        /// <summary>
        /// Start of the menu item column. If items are stepped by adding generalMenuItemOffset_ (50
        /// on Y), the fifth item lands at 152 + 4 * 50 = 352, still well above the select label at
        /// 588.
        /// </summary>
        private static Vector2 generalMenuItemStartPosition_ = new Vector2(128f, 152f);

        private static Vector2 generalMenuItemOffset_ = new Vector2(0f, 50f);

        /// <summary>
        /// A purely horizontal shift of 400 units with no Y change.
        /// </summary>
        private static Vector2 generalMenuSliderTextOffset_ = new Vector2(400f, 0f);

        private static Vector2 generalMenuSliderBarOffset_ = new Vector2(18f, 29f);

        private static Vector2 generalMenuToggleArrowOffset_ = new Vector2(1f, 0f);

        private static int leaderboardsCount_ = 8;

        private static string containerName_ = "Container";

        private static string leaderboardsFileName_ = "HighScores";

        /// <summary>
        /// HUD anchors for four players, spaced 225 apart on X at a shared Y of 100. With the
        /// 200-unit width in weaponUIDimensions_, boxes of that width starting at these X values
        /// leave 25 units between neighbours.
        /// </summary>
        private static Vector2[] weaponUIPositions_ = new Vector2[]
        {
            new Vector2(235f, 100f),
            new Vector2(460f, 100f),
            new Vector2(685f, 100f),
            new Vector2(910f, 100f)
        };

        /// <summary>
        /// Starting reticle spots, one per player, 40 units apart along Y 360. Read only through
        /// GetReticlePosition.
        /// </summary>
        private static Vector2[] reticlePositions_ = new Vector2[]
        {
            new Vector2(580f, 360f),
            new Vector2(620f, 360f),
            new Vector2(660f, 360f),
            new Vector2(700f, 360f)
        };
        
        /// <summary>
        /// The four weaponUI offsets run -50, -21, 10 and 38 on Y with no X shift. Added to one
        /// anchor, they stack the gamer tag, logo, ammo and currency text downward in that order.
        /// </summary>
        private static Vector2 weaponUIGamerTagOffset_ = new Vector2(0f, -50f);

        private static Vector2 weaponUILogoOffset_ = new Vector2(0f, -21f);

        private static Vector2 weaponUIAmmoOffset_ = new Vector2(0f, 10f);

        private static Vector2 weaponUICurrencyTextOffset_ = new Vector2(0f, 38f);

        private static Vector2 weaponUIDimensions_ = new Vector2(200f, 128f);

        /// <summary>
        /// Places reload feedback 34 units below a reticle point when added to it.
        /// </summary>
        private static Vector2 reticleReloadOffset_ = new Vector2(0f, 34f);

        private static Vector2 fortressHealthPosition_ = new Vector2(1192f, 160f);

        /// <summary>
        /// Origin of the shop grid. The cell sizes and steps below are measured in the same units
        /// as the other screen coordinates in this class.
        /// </summary>
        private static Vector2 shopPosition_ = new Vector2(129f, 184f);

        /// <summary>
        /// Ordinary shop cells are 170 by 120. The horizontal step of 176 and the vertical step of
        /// 122 exceed them by 6 and 2, so cells placed by repeated steps from shopPosition_ leave
        /// those gaps.
        /// </summary>
        private static Vector2 shopItemDimensions_ = new Vector2(170f, 120f);

        /// <summary>
        /// Weapon cells are wider at 245, and their horizontal step of 250 leaves a 5-unit gap
        /// under the same stepping.
        /// </summary>
        private static Vector2 shopWeaponItemDimensions_ = new Vector2(245f, 120f);

        private static Vector2 shopItemHorizontalOffset_ = new Vector2(176f, 0f);

        private static Vector2 shopWeaponItemHorizontalOffset_ = new Vector2(250f, 0f);

        private static Vector2 shopItemVerticalOffset_ = new Vector2(0f, 122f);

        private static Vector2 shopMainWindowPosition_ = new Vector2(357f, 566f);

        private static Vector2 shopMainDescriptionOffset_ = new Vector2(0f, 0f);

        /// <summary>
        /// Stats sit 305 units to the right of the window origin, 25 past the 280-unit width given
        /// in shopMainWindowDimensions_.
        /// </summary>
        private static Vector2 shopMainStatsOffset_ = new Vector2(305f, 0f);

        private static Vector2 shopMainWindowDimensions_ = new Vector2(280f, 112f);

        /// <summary>
        /// The 56 on Y is half of the 112-unit window height, and the X of -186 points left of the
        /// window origin.
        /// </summary>
        private static Vector2 shopMainPurchaseOffset_ = new Vector2(-186f, 56f);

        private static Vector2 shopContinueWindowPosition_ = new Vector2(990f, 618f);

        private static Vector2 shopFortressWindowPosition_ = new Vector2(1090f, 100f);

        private static string healLogoName_ = "firstAidLogo";

        private static float healPerCost_ = 1f;

        private static int healPartialStrength_ = 25;

        /// <summary>
        /// Length of an ordinary wave, read through WaveTime. Across waves_, ordinary spawner
        /// entries use 0 and 32 as their two floats and boss entries use values from 8 to 42, all
        /// below 45, while the zerg entries use 0 and 180 to match zergWaveTime_.
        /// </summary>
        private static float waveTime_ = 45f;

        /// <summary>
        /// Fifteen waves indexed from 0, each a WaveInfo built from an array of EnemySpawnerInfo.
        /// Entries pass a name, two floats, an int and a float; the last wave uses a shorter
        /// overload of name, int and float. Every name used here is a key of enemies_, so the two
        /// tables must be edited together. Counts for an ordinary type only grow or hold from wave
        /// to wave, for example batEnemy runs 6, 7, 8, 8, 9, 9, 11, 14, 20, 29, 29, 38, 47, 60.
        /// Waves 13 and 14 also list boss names with the ordinary 0, 32 and 0.5 arguments.
        /// </summary>
        private static WaveInfo[] waves_ = new WaveInfo[]
        {
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 6, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 6, 0.5f),
                new EnemySpawnerInfo("gunBossEnemy", 36f, 36f, 1, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 7, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 7, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 2, 0.5f),
                new EnemySpawnerInfo("boxerBossEnemy", 36f, 36f, 1, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 7, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 2, 0.5f),
                new EnemySpawnerInfo("heavyBossEnemy", 36f, 36f, 1, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 2, 0.5f),
                new EnemySpawnerInfo("shotgunBossEnemy", 36f, 36f, 1, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 9, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 2, 0.5f),
                new EnemySpawnerInfo("sniperBossEnemy", 36f, 36f, 1, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 9, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 9, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 2, 0.5f),
                new EnemySpawnerInfo("flameBossEnemy", 36f, 36f, 1, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 4, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 4, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 4, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("flameEnemy", 0f, 32f, 2, 0.5f),
                new EnemySpawnerInfo("gunBossEnemy", 38f, 38f, 2, 0f),
                new EnemySpawnerInfo("boxerBossEnemy", 36f, 36f, 2, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 14, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 14, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 4, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 4, 0.5f),
                new EnemySpawnerInfo("flameEnemy", 0f, 32f, 3, 0.5f),
                new EnemySpawnerInfo("heavyBossEnemy", 38f, 38f, 2, 0f),
                new EnemySpawnerInfo("boxerBossEnemy", 36f, 36f, 3, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 20, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 20, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 7, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 7, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 7, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("flameEnemy", 0f, 32f, 4, 0.5f),
                new EnemySpawnerInfo("shotgunBossEnemy", 38f, 38f, 2, 0f),
                new EnemySpawnerInfo("boxerBossEnemy", 36f, 36f, 3, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 29, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 29, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("flameEnemy", 0f, 32f, 7, 0.5f),
                new EnemySpawnerInfo("shotgunBossEnemy", 36f, 36f, 3, 0f),
                new EnemySpawnerInfo("sniperBossEnemy", 38f, 38f, 2, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 29, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 29, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("flameEnemy", 0f, 32f, 7, 0.5f),
                new EnemySpawnerInfo("gunBossEnemy", 8f, 8f, 6, 0f),
                new EnemySpawnerInfo("boxerBossEnemy", 16f, 16f, 6, 0f),
                new EnemySpawnerInfo("heavyBossEnemy", 24f, 24f, 6, 0f),
                new EnemySpawnerInfo("shotgunBossEnemy", 36f, 36f, 4, 0f),
                new EnemySpawnerInfo("flameBossEnemy", 38f, 38f, 3, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 38, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 38, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 16, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 16, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 16, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 12, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 12, 0.5f),
                new EnemySpawnerInfo("flameEnemy", 0f, 32f, 11, 0.5f),
                new EnemySpawnerInfo("sniperBossEnemy", 8f, 8f, 6, 0f),
                new EnemySpawnerInfo("shotgunBossEnemy", 16f, 16f, 6, 0f),
                new EnemySpawnerInfo("flameBossEnemy", 24f, 24f, 3, 0f),
                new EnemySpawnerInfo("sniperBossEnemy", 36f, 42f, 4, 0f),
                new EnemySpawnerInfo("shotgunBossEnemy", 36f, 42f, 4, 0f),
                new EnemySpawnerInfo("flameBossEnemy", 36f, 42f, 4, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 47, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 47, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 21, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 21, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 21, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 16, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 16, 0.5f),
                new EnemySpawnerInfo("flameEnemy", 0f, 32f, 15, 0.5f),
                new EnemySpawnerInfo("gunBossEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("boxerBossEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("heavyBossEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("sniperBossEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("shotgunBossEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("flameBossEnemy", 0f, 32f, 5, 0.5f),
                new EnemySpawnerInfo("boxerBossEnemy", 36f, 42f, 12, 0f),
                new EnemySpawnerInfo("sniperBossEnemy", 36f, 42f, 4, 0f),
                new EnemySpawnerInfo("shotgunBossEnemy", 36f, 42f, 6, 0f),
                new EnemySpawnerInfo("flameBossEnemy", 36f, 42f, 4, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("batEnemy", 0f, 32f, 60, 0.5f),
                new EnemySpawnerInfo("knifeEnemy", 0f, 32f, 60, 0.5f),
                new EnemySpawnerInfo("gunEnemy", 0f, 32f, 30, 0.5f),
                new EnemySpawnerInfo("boxerEnemy", 0f, 32f, 30, 0.5f),
                new EnemySpawnerInfo("heavyEnemy", 0f, 32f, 30, 0.5f),
                new EnemySpawnerInfo("shotgunEnemy", 0f, 32f, 24, 0.5f),
                new EnemySpawnerInfo("sniperEnemy", 0f, 32f, 24, 0.5f),
                new EnemySpawnerInfo("flameEnemy", 0f, 32f, 23, 0.5f),
                new EnemySpawnerInfo("gunBossEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("boxerBossEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("heavyBossEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("sniperBossEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("shotgunBossEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("flameBossEnemy", 0f, 32f, 8, 0.5f),
                new EnemySpawnerInfo("boxerBossEnemy", 36f, 42f, 16, 0f),
                new EnemySpawnerInfo("sniperBossEnemy", 36f, 42f, 6, 0f),
                new EnemySpawnerInfo("shotgunBossEnemy", 36f, 42f, 9, 0f),
                new EnemySpawnerInfo("flameBossEnemy", 36f, 42f, 6, 0f)
            }),
            new WaveInfo(new EnemySpawnerInfo[]
            {
                new EnemySpawnerInfo("gunBossEnemy", 64, 0.5f),
                new EnemySpawnerInfo("boxerBossEnemy", 48, 0.5f),
                new EnemySpawnerInfo("heavyBossEnemy", 64, 0.5f),
                new EnemySpawnerInfo("sniperBossEnemy", 48, 0.5f),
                new EnemySpawnerInfo("shotgunBossEnemy", 48, 0.5f),
                new EnemySpawnerInfo("flameBossEnemy", 48, 0.5f)
            })
        };

        /// <summary>
        /// 180 is four times the 45 in waveTime_, and it equals the second float of every entry in
        /// zergWave_.
        /// </summary>
        private static float zergWaveTime_ = 180f;

        /// <summary>
        /// Starting amount read through ZergStartCash; the campaign waves have no matching field
        /// here.
        /// </summary>
        private static int zergStartCash_ = 30000;

        /// <summary>
        /// One wave with fourteen spawners, one per key of enemies_. The eight ordinary types total
        /// 200 + 200 + 100 * 3 + 75 * 3 = 925 and the six boss keys 6 * 35 = 210, so 1135 in all.
        /// The last argument is 1 for ordinary types and 0.5 for bosses.
        /// </summary>
        private static WaveInfo zergWave_ = new WaveInfo(new EnemySpawnerInfo[]
        {
            new EnemySpawnerInfo("batEnemy", 0f, 180f, 200, 1f),
            new EnemySpawnerInfo("knifeEnemy", 0f, 180f, 200, 1f),
            new EnemySpawnerInfo("gunEnemy", 0f, 180f, 100, 1f),
            new EnemySpawnerInfo("boxerEnemy", 0f, 180f, 100, 1f),
            new EnemySpawnerInfo("heavyEnemy", 0f, 180f, 100, 1f),
            new EnemySpawnerInfo("shotgunEnemy", 0f, 180f, 75, 1f),
            new EnemySpawnerInfo("sniperEnemy", 0f, 180f, 75, 1f),
            new EnemySpawnerInfo("flameEnemy", 0f, 180f, 75, 1f),
            new EnemySpawnerInfo("gunBossEnemy", 0f, 180f, 35, 0.5f),
            new EnemySpawnerInfo("boxerBossEnemy", 0f, 180f, 35, 0.5f),
            new EnemySpawnerInfo("heavyBossEnemy", 0f, 180f, 35, 0.5f),
            new EnemySpawnerInfo("sniperBossEnemy", 0f, 180f, 35, 0.5f),
            new EnemySpawnerInfo("shotgunBossEnemy", 0f, 180f, 35, 0.5f),
            new EnemySpawnerInfo("flameBossEnemy", 0f, 180f, 35, 0.5f)
        });

        /// <summary>
        /// Six weapons. Each PlayerWeaponInfo pairs an array of WeaponInfo levels with an int array
        /// of equal length, four each except five for the last weapon, so index i in one lines up
        /// with index i in the other; add or remove entries in both together. The first weapon's
        /// first int is 0. Every level's BulletInfo uses PathType.INSTANT. The shotgun levels use a
        /// longer WeaponInfo overload with three extra arguments: true, 25 and an int of 8, 9, 9 or
        /// 12.
        /// </summary>
        private static PlayerWeaponInfo[] weapons_ = new PlayerWeaponInfo[]
        {
            new PlayerWeaponInfo(".22 Semi-Auto.", "pistolLogo", "pistolShopLogo", "Target Pistol", "Pistol", Vector2.Zero,
                new WeaponInfo[]
                {
                    new WeaponInfo("pistolReticle", 1f, false, 7, 1.6f, new BulletInfo("invisible", false, 1, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("pistolReticle", 1f, false, 8, 1.5f, new BulletInfo("invisible", false, 1, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("pistolReticle", 1f, false, 10, 1.3f, new BulletInfo("invisible", false, 1, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("pistolReticle", 1f, false, 12, 1.1f, new BulletInfo("invisible", false, 1, 4f, 0f, 0f, PathType.INSTANT, true))
                },
                new int[] { 0, 200, 400, 600 }),
            new PlayerWeaponInfo("Stevens .410", "shotgunLogo", "shotgunShopLogo", "Shotgun", "Shotgun", Vector2.Zero,
                new WeaponInfo[]
                {
                    new WeaponInfo("shotgunReticle", 6f, false, 2, 1.4f, new BulletInfo("invisible", false, 1, 2f, 0f, 0f, PathType.INSTANT, true), true, 25f, 8),
                    new WeaponInfo("shotgunReticle", 6f, false, 2, 1.2f, new BulletInfo("invisible", false, 1, 2f, 0f, 0f, PathType.INSTANT, true), true, 25f, 9),
                    new WeaponInfo("shotgunReticle", 6f, false, 3, 1.1f, new BulletInfo("invisible", false, 1, 2f, 0f, 0f, PathType.INSTANT, true), true, 25f, 9),
                    new WeaponInfo("shotgunReticle", 8f, false, 4, 1f, new BulletInfo("invisible", false, 1, 2f, 0f, 0f, PathType.INSTANT, true), true, 25f, 12)
                },
                new int[] { 1000, 500, 1000, 1500 }),
            new PlayerWeaponInfo("Russian M91", "rifleLogo", "rifleShopLogo", "Rifle", "Pistol", Vector2.Zero,
                new WeaponInfo[]
                {
                    new WeaponInfo("rifleReticle", 1f, false, 9, 1.6f, new BulletInfo("invisible", false, 2, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("rifleReticle", 1f, false, 11, 1.5f, new BulletInfo("invisible", false, 2, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("rifleReticle", 1f, false, 15, 1.3f, new BulletInfo("invisible", false, 2, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("rifleReticle", 1f, false, 16, 1.1f, new BulletInfo("invisible", false, 3, 4f, 0f, 0f, PathType.INSTANT, true))
                },
                new int[] { 600, 300, 600, 900 }),
            new PlayerWeaponInfo("Barret S14\nSniper Rifle", "sniperLogo", "sniperShopLogo", "", "Rifle", Vector2.Zero,
                new WeaponInfo[]
                {
                    new WeaponInfo("sniperReticle", 1f, false, 11, 1.6f, new BulletInfo("invisible", true, 3, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("sniperReticle", 1f, false, 13, 1.5f, new BulletInfo("invisible", true, 3, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("sniperReticle", 1f, false, 15, 1.3f, new BulletInfo("invisible", true, 4, 4f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("sniperReticle", 1f, false, 18, 1.1f, new BulletInfo("invisible", true, 5, 4f, 0f, 0f, PathType.INSTANT, true))
                },
                new int[] { 1800, 700, 900, 1800 }),
            new PlayerWeaponInfo("Tommy Gun", "tommyGunLogo", "tommyGunShopLogo", ".45 Caliber", "MachineGun", Vector2.Zero,
                new WeaponInfo[]
                {
                    new WeaponInfo("tommyGunReticle", 0.07f, true, 36, 1.7f, new BulletInfo("invisible", false, 1, 2f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("tommyGunReticle", 0.07f, true, 48, 1.6f, new BulletInfo("invisible", false, 1, 2f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("tommyGunReticle", 0.07f, true, 60, 1.4f, new BulletInfo("invisible", false, 1, 2f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("tommyGunReticle", 0.07f, true, 60, 1.2f, new BulletInfo("invisible", false, 2, 2f, 0f, 0f, PathType.INSTANT, true))
                },
                new int[] { 2500, 1000, 1500, 2500 }),
            new PlayerWeaponInfo("M67\nRocket", "rocketLogo", "rocketShopLogo", "", "", new Vector2(0f, -40f),
                new WeaponInfo[]
                {
                    new WeaponInfo("rocketReticle", 1f, false, 1, 1.4f, new BulletInfo("invisible", true, 5, 80f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("rocketReticle", 1f, false, 1, 1.2f, new BulletInfo("invisible", true, 6, 80f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("rocketReticle", 1f, false, 1, 1f, new BulletInfo("invisible", true, 7, 80f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("rocketReticle", 1f, false, 2, 1f, new BulletInfo("invisible", true, 8, 80f, 0f, 0f, PathType.INSTANT, true)),
                    new WeaponInfo("rocketReticle", 1f, false, 3, 1f, new BulletInfo("invisible", true, 9, 80f, 0f, 0f, PathType.INSTANT, true))
                },
                new int[] { 4000, 1000, 1000, 4000, 8000 })
        };

        /// <summary>
        /// Four house tiers with three ints each. All three rise with every tier, for example the
        /// first runs 0, 700, 1400, 2400. The first tier passes 0 for its first and third ints.
        /// </summary>
        private static HouseInfo[] houses_ = new HouseInfo[]
        {
            new HouseInfo("Shack", "house0", "house0Logo", 0, 30, 0),
            new HouseInfo("Farm\nHouse", "house1", "house1Logo", 700, 55, 250),
            new HouseInfo("Fortress", "house2", "house2Logo", 1400, 155, 575),
            new HouseInfo("Mansion", "house3", "house3Logo", 2400, 380, 1000)
        };

        private static Vector2 housePosition_ = new Vector2(1230f, 580f);

        /// <summary>
        /// Four wall tiers whose two ints rise with each tier: 0, 400, 1100, 2000 and 70, 120, 270,
        /// 570.
        /// </summary>
        private static WallInfo[] walls_ = new WallInfo[]
        {
            new WallInfo("Wood\nFence", "wall0", "wall0Logo", 0, 70),
            new WallInfo("Brick\nWall", "wall1", "wall1Logo", 400, 120),
            new WallInfo("Concrete\nWall", "wall2", "wall2Logo", 1100, 270),
            new WallInfo("Barbed\nWire", "wall3", "wall3Logo", 2000, 570)
        };

        private static Vector2 wallPosition_ = new Vector2(868f, 486f);

        /// <summary>
        /// Shares the GunnerInfo type with turret_ and doter_; only the constructor data differs.
        /// Its weapon fires a PathType.LINEAR bullet, unlike the INSTANT bullets of the player
        /// weapons.
        /// </summary>
        private static GunnerInfo gunner_ = new GunnerInfo(
            "Jimmy\n'Quick'", "PistolFriend", "gunnerLogo", 500,
            new WeaponInfo("invisible", 4.6f, true, 1, 0f, new BulletInfo("bullet", false, 1, 1f, 2400f, 0f, PathType.LINEAR, true)),
            new Vector2(-28f, -64f), new Vector2(0f, 0f), new Vector2(-32f, 1f));

        /// <summary>
        /// Starts as null. Initialize allocates its 20 entries, so GunnerPositions returns null and
        /// MaxGunners throws NullReferenceException until Initialize has run.
        /// </summary>
        private static Vector2[] gunnerPositions_;

        /// <summary>
        /// Same GunnerInfo layout as gunner_, with a 0.07 first weapon value (the same value the
        /// Tommy Gun levels use) and a LINEAR bullet.
        /// </summary>
        private static GunnerInfo turret_ = new GunnerInfo(
            "Dalton\n'Dead Eye'", "HeavyFriend", "turretLogo", 1000,
            new WeaponInfo("invisible", 0.07f, true, 3, 5.2f, new BulletInfo("bullet", false, 1, 1f, 2400f, 0f, PathType.LINEAR, true)),
            new Vector2(-5f, -42f), new Vector2(0f, 0f), new Vector2(-9f, 0f));

        /// <summary>
        /// Three slots, so MaxTurrets reports 3. Adding a Vector2 here raises that limit with no
        /// other edit.
        /// </summary>
        private static Vector2[] turretPositions_ = new Vector2[]
        {
            new Vector2(1015f, 525f),
            new Vector2(1044f, 592f),
            new Vector2(1074f, 660f)
        };

        private static SlowerInfo slower_ = new SlowerInfo("Fan", "FanFriend", "slowerLogo", 2000, 0.85f);

        /// <summary>
        /// Two slots, read back through MaxSlowers and SlowerPositions.
        /// </summary>
        private static Vector2[] slowerPositions_ = new Vector2[]
        {
            new Vector2(1191f, 615f),
            new Vector2(1009f, 394f)
        };

        /// <summary>
        /// The only GunnerInfo here whose bullet uses PathType.ARC, and its bullet passes true
        /// where the gunner and turret bullets pass false.
        /// </summary>
        private static GunnerInfo doter_ = new GunnerInfo(
            "Charles\n'Molotov'", "MolotavFriend", "doterLogo", 1500,
            new WeaponInfo("invisible", 4.6f, true, 1, 0f, new BulletInfo("bottle", true, 2, 80f, 600f, 100f, PathType.ARC, true)),
            new Vector2(74f, -64f), new Vector2(0f, 0f), new Vector2(0f, 0f));

        /// <summary>
        /// Two slots, read back through MaxDoters and DoterPositions.
        /// </summary>
        private static Vector2[] doterPositions_ = new Vector2[]
        {
            new Vector2(920f, 321f),
            new Vector2(942f, 374f)
        };

        private static DealerInfo dealer_ = new DealerInfo("Jean\nLiquor\nSalesman", "dealerLogo", 200, 80);

        /// <summary>
        /// Twenty slots. Only the Y values here last: Initialize overwrites every X with 834 +
        /// 0.3816 * Y, so the 1053 and 965 written here are replaced. For example, Y 627 becomes X
        /// 834 + 239.2632 = 1073.2632.
        /// </summary>
        private static Vector2[] dealerPositions_ = new Vector2[]
        {
            new Vector2(1053f, 627f),
            new Vector2(965f, 287f),
            new Vector2(1053f, 709.5f),
            new Vector2(965f, 335f),
            new Vector2(1053f, 664.5f),
            new Vector2(965f, 307.57f),
            new Vector2(1053f, 642f),
            new Vector2(965f, 314.43f),
            new Vector2(1053f, 687f),
            new Vector2(965f, 293.86f),
            new Vector2(1053f, 634.5f),
            new Vector2(965f, 328.14f),
            new Vector2(1053f, 649.5f),
            new Vector2(965f, 300.71f),
            new Vector2(1053f, 702f),
            new Vector2(965f, 321.29f),
            new Vector2(1053f, 657f),
            new Vector2(1053f, 672f),
            new Vector2(1053f, 679.5f),
            new Vector2(1053f, 694.5f)
        };

        private static RepairerInfo repairer_ = new RepairerInfo("Repair\nBox", "repairerLogo", 500, 1, 1f);

        /// <summary>
        /// Twenty entries, so MaxRepairers reports 20. The first five hold distinct coordinates and
        /// the remaining fifteen are all (2560, 0). These X values are not recomputed by
        /// Initialize.
        /// </summary>
        private static Vector2[] repairerPositions_ = new Vector2[]
        {
            new Vector2(1026f, 408f),
            new Vector2(1154f, 557f),
            new Vector2(1018f, 388f),
            new Vector2(1146f, 537f),
            new Vector2(1274f, 572f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f),
            new Vector2(2560f, 0f)
        };

        /// <summary>
        /// Fourteen entries keyed by the spawner names. Each boss key and its ordinary counterpart
        /// pass the same first string, weapon and collision rectangles, and differ at least in the
        /// bool (true for bosses) and two ints, such as 8 and 96 for gunBossEnemy against 2 and 24
        /// for gunEnemy. The rectangles are XNA x, y, width and height values. Each ends at or left
        /// of X 0 and at or above Y 0, and each list runs from the box nearest Y 0 upward.
        /// </summary>
        private static Dictionary<string, EnemyInfo> enemies_ = new Dictionary<string, EnemyInfo>
        {
            {
                "batEnemy",
                new EnemyInfo("batEnemy", 88f, 1, 0f, 12, false,
                    new WeaponInfo("enemyWeapon0", 0.6666667f, true, 1, 0f, new BulletInfo("invisible", false, 1, 1f, 0f, 0f, PathType.INSTANT, false)),
                    new Vector2(0f, -68f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-55, -24, 35, 24),
                        new Rectangle(-53, -74, 31, 50),
                        new Rectangle(-47, -91, 20, 17)
                    }),
                    new Vector2(0f, 0f), new Vector2(20f, 0f), new Vector2(-8f, 6f))
            },
            {
                "knifeEnemy",
                new EnemyInfo("knifeEnemy", 94f, 1, 0f, 12, false,
                    new WeaponInfo("enemyWeapon0", 0.7f, true, 1, 0f, new BulletInfo("invisible", false, 1, 1f, 0f, 0f, PathType.INSTANT, false)),
                    new Vector2(0f, -60f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-46, -21, 35, 21),
                        new Rectangle(-44, -74, 31, 54),
                        new Rectangle(-36, -91, 20, 17)
                    }),
                    new Vector2(0f, 0f), new Vector2(21f, 0f), new Vector2(0f, 0f))
            },
            {
                "gunBossEnemy",
                new EnemyInfo("gunEnemy", 100f, 8, 150f, 96, true,
                    new WeaponInfo("enemyWeapon0", 0.25f, true, 3, 0.5f, new BulletInfo("bullet", false, 1, 1f, 2400f, 0f, PathType.LINEAR, false)),
                    new Vector2(-2f, -60f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-55, -23, 40, 23),
                        new Rectangle(-52, -74, 33, 52),
                        new Rectangle(-44, -91, 19, 18)
                    }),
                    new Vector2(0f, 0f), new Vector2(0f, 0f), new Vector2(56f, 2f))
            },
            {
                "gunEnemy",
                new EnemyInfo("gunEnemy", 100f, 2, 150f, 24, false,
                    new WeaponInfo("enemyWeapon0", 0.25f, true, 3, 0.5f, new BulletInfo("bullet", false, 1, 1f, 2400f, 0f, PathType.LINEAR, false)),
                    new Vector2(-2f, -60f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-55, -23, 40, 23),
                        new Rectangle(-52, -74, 33, 52),
                        new Rectangle(-44, -91, 19, 18)
                    }),
                    new Vector2(0f, 0f), new Vector2(0f, 0f), new Vector2(56f, 2f))
            },
            {
                "boxerBossEnemy",
                new EnemyInfo("boxerEnemy", 170f, 8, 0f, 144, true,
                    new WeaponInfo("enemyWeapon0", 0.6363636f, true, 1, 0f, new BulletInfo("invisible", false, 2, 1f, 0f, 0f, PathType.INSTANT, false)),
                    new Vector2(0f, 0f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-46, -32, 32, 30),
                        new Rectangle(-48, -74, 27, 42),
                        new Rectangle(-39, -96, 24, 22)
                    }),
                    new Vector2(0f, 0f), new Vector2(20f, 0f), new Vector2(48f, 30f))
            },
            {
                "boxerEnemy",
                new EnemyInfo("boxerEnemy", 170f, 1, 0f, 36, false,
                    new WeaponInfo("enemyWeapon0", 0.6363636f, true, 1, 0f, new BulletInfo("invisible", false, 2, 1f, 0f, 0f, PathType.INSTANT, false)),
                    new Vector2(0f, 0f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-46, -32, 32, 30),
                        new Rectangle(-48, -74, 27, 42),
                        new Rectangle(-39, -96, 24, 22)
                    }),
                    new Vector2(0f, 0f), new Vector2(20f, 0f), new Vector2(48f, 30f))
            },
            {
                "heavyBossEnemy",
                new EnemyInfo("heavyEnemy", 82f, 16, 100f, 216, true,
                    new WeaponInfo("enemyWeapon0", 0.5f, true, 1, 0f, new BulletInfo("bullet", false, 1, 1f, 2400f, 0f, PathType.LINEAR, false)),
                    new Vector2(-2f, -40f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-59, -35, 39, 34),
                        new Rectangle(-65, -56, 46, 23),
                        new Rectangle(-61, -66, 34, 10),
                        new Rectangle(-55, -85, 25, 20)
                    }),
                    new Vector2(0f, 0f), new Vector2(0f, 0f), new Vector2(32f, 15f))
            },
            {
                "heavyEnemy",
                new EnemyInfo("heavyEnemy", 82f, 3, 100f, 48, false,
                    new WeaponInfo("enemyWeapon0", 0.5f, true, 1, 0f, new BulletInfo("bullet", false, 1, 1f, 2400f, 0f, PathType.LINEAR, false)),
                    new Vector2(-2f, -40f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-59, -35, 39, 34),
                        new Rectangle(-65, -56, 46, 23),
                        new Rectangle(-61, -66, 34, 10),
                        new Rectangle(-55, -85, 25, 20)
                    }),
                    new Vector2(0f, 0f), new Vector2(0f, 0f), new Vector2(32f, 15f))
            },
            {
                "shotgunBossEnemy",
                new EnemyInfo("ShotgunEnemy", 190f, 14, 50f, 288, true,
                    new WeaponInfo("enemyWeapon0", 0.9f, true, 1, 0f, new BulletInfo("bullet", false, 2, 1f, 2400f, 0f, PathType.LINEAR, false)),
                    new Vector2(0f, -70f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-49, -20, 34, 19),
                        new Rectangle(-46, -62, 31, 42),
                        new Rectangle(-49, -78, 28, 17),
                        new Rectangle(-40, -95, 24, 18)
                    }),
                    new Vector2(8f, 0f), new Vector2(9f, 0f), new Vector2(35f, 4f))
            },
            {
                "shotgunEnemy",
                new EnemyInfo("ShotgunEnemy", 190f, 2, 50f, 60, false,
                    new WeaponInfo("enemyWeapon0", 0.9f, true, 1, 0f, new BulletInfo("bullet", false, 2, 1f, 2400f, 0f, PathType.LINEAR, false)),
                    new Vector2(8f, -70f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-49, -20, 34, 19),
                        new Rectangle(-46, -62, 31, 42),
                        new Rectangle(-49, -78, 28, 17),
                        new Rectangle(-40, -95, 24, 18)
                    }),
                    new Vector2(0f, 0f), new Vector2(9f, 0f), new Vector2(35f, 4f))
            },
            {
                "sniperBossEnemy",
                new EnemyInfo("SniperEnemy", 96f, 24, 350f, 360, true,
                    new WeaponInfo("enemyWeapon0", 0.8181818f, true, 1, 0f, new BulletInfo("bullet", false, 2, 1f, 2400f, 0f, PathType.LINEAR, false)),
                    new Vector2(8f, -76f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-58, -21, 32, 21),
                        new Rectangle(-58, -54, 29, 33),
                        new Rectangle(-61, -71, 32, 28),
                        new Rectangle(-53, -91, 22, 20)
                    }),
                    new Vector2(0f, 0f), new Vector2(8f, 0f), new Vector2(15f, 4f))
            },
            {
                "sniperEnemy",
                new EnemyInfo("SniperEnemy", 96f, 4, 350f, 72, false,
                    new WeaponInfo("enemyWeapon0", 0.8181818f, true, 1, 0f, new BulletInfo("bullet", false, 2, 1f, 2400f, 0f, PathType.LINEAR, false)),
                    new Vector2(8f, -76f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-58, -21, 32, 21),
                        new Rectangle(-58, -54, 29, 33),
                        new Rectangle(-61, -71, 32, 28),
                        new Rectangle(-53, -91, 22, 20)
                    }),
                    new Vector2(0f, 0f), new Vector2(8f, 0f), new Vector2(15f, 4f))
            },
            {
                "flameBossEnemy",
                new EnemyInfo("FlameEnemy", 106f, 36, 30f, 432, true,
                    new WeaponInfo("enemyWeapon0", 0.55f, true, 1, 0f, new BulletInfo("enemy0Bullet", false, 2, 1f, 0f, 0f, PathType.INSTANT, false)),
                    new Vector2(0f, 0f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-59, -38, 37, 37),
                        new Rectangle(-70, -59, 59, 22),
                        new Rectangle(-71, -73, 49, 15),
                        new Rectangle(-70, -94, 16, 21),
                        new Rectangle(-55, -99, 21, 26)
                    }),
                    new Vector2(0f, 0f), new Vector2(60f, 0f), new Vector2(1f, 2f))
            },
            {
                "flameEnemy",
                new EnemyInfo("FlameEnemy", 106f, 5, 30f, 84, false,
                    new WeaponInfo("enemyWeapon0", 0.55f, true, 1, 0f, new BulletInfo("enemy0Bullet", false, 2, 1f, 0f, 0f, PathType.INSTANT, false)),
                    new Vector2(0f, 0f),
                    new CollisionBodyInfo(new List<Rectangle>
                    {
                        new Rectangle(-59, -38, 37, 37),
                        new Rectangle(-70, -59, 59, 22),
                        new Rectangle(-71, -73, 49, 15),
                        new Rectangle(-70, -94, 16, 21),
                        new Rectangle(-55, -99, 21, 26)
                    }),
                    new Vector2(0f, 0f), new Vector2(60f, 0f), new Vector2(1f, 2f))
            }
        };
        
        #region Initialization Methods

        /// <summary>
        /// Builds the data that field initializers cannot express: the 20 gunner slots as a zigzag
        /// around Y 490 in columns, and the dealer X values derived from their Y. It then forms
        /// running cash sums over waves_. Every step depends only on constants and on the Y values
        /// of existing arrays, so calling it twice gives the same positions.
        /// </summary>
        public static void Initialize()
        {
            // Declare gunner position values
            int gunnerPositionsPerHeight = 20;
            // Added to the column X each time the zigzag passes the minimum height, so the second
            // column sits 50 units right of the first.
            int gunnerPositionOffsetFactor = 50;
            // Base X of the first column before the slant term is added.
            float gunnerStartingPositionX = 710;
            // Centre line of the zigzag; slots alternate above and below it.
            float gunnerStartingPositionY = 490;
            // Distance between successive rows on the same side of 490.
            float gunnerHeightStep = 40;
            // A computed Y below this value ends the current column and starts a new one at 490.
            float gunnerPositionMinHeight = 300;

            // Initialize gunner position values
            float currentPositionX = gunnerStartingPositionX;
            // currentPositionX carries across iterations and changes only on a column reset, while
            // currentPositionY is recomputed on every pass from positionCounter.
            float currentPositionY = gunnerStartingPositionY;

            // Initialize gunner positions
            gunnerPositions_ = new Vector2[gunnerPositionsPerHeight];

            // Initialize position counter
            int positionCounter = 0;

            // With 20 slots this gives two columns of ten. In each, Y runs 490, 530, 450, 570,
            // 410, 610, 370, 650, 330, 690. The eleventh pass computes 290, which is below 300,
            // and restarts at 490 in the next column.
            for (int i = 0; i < gunnerPositions_.Length; i++)
            {
                // Check if current position is divisible by 2
                if (positionCounter % 2 == 0)
                {
                    // Even counts step upward. Integer division makes counters 4 and 5 share the
                    // multiplier 2, so counter 4 gives 490 - 2 * 40 = 410.
                    currentPositionY = gunnerStartingPositionY - (positionCounter / 2) * gunnerHeightStep;
                }
                else
                {
                    // Odd counts step downward by one step more than the even count before them.
                    // Counter 5 gives 490 + (2 + 1) * 40 = 610, so each pair straddles 490 without
                    // landing on it again.
                    currentPositionY = gunnerStartingPositionY + ((positionCounter / 2) + 1) * gunnerHeightStep;
                }

                // Check whether to move up a column
                if (currentPositionY < gunnerPositionMinHeight)
                {
                    // Reset position values
                    positionCounter = 0;
                    // The counter is set to 0 and then incremented below, so this slot takes Y 490
                    // in the new column and the next slot uses counter 1, which is Y 530.
                    currentPositionY = gunnerStartingPositionY;
                    // The new column base is 760. The stored X still adds 0.3816 times Y, so the
                    // first slot is 710 + 0.3816 * 490 = 896.984 and the same Y in this column is
                    // 946.984.
                    currentPositionX += gunnerPositionOffsetFactor;
                }

                // Set the current position
                gunnerPositions_[i] = new Vector2(
                    currentPositionX + 0.3816f * currentPositionY,
                    currentPositionY);

                // Increment position counter
                positionCounter++;
            }

            // Set dealer positions
            for (int i = 0; i < dealerPositions_.Length; i++)
            {
                // Keeps the stored Y and replaces X along the shared slant. Y 287 gives 834 +
                // 109.5192 = 943.5192, and repeated calls produce the same value.
                dealerPositions_[i].X = 834 + 0.3816f * dealerPositions_[i].Y;
            }

            // Initialize array of total wave cash
            int[] cashTotals = new int[waves_.Length];

            // Running total: cashTotals[i] is the sum of GetCashTotal over waves 0 through i. If
            // the first two waves returned 100 and 150, entries 0 and 1 would be 100 and 250.
            for (int i = 0; i < cashTotals.Length; i++)
            {
                // The i > 0 test gives the first wave a base of 0 instead of reading index -1.
                cashTotals[i] = (i > 0 ? cashTotals[i - 1] : 0) + waves_[i].GetCashTotal();
            }
        }
        
        #endregion


        #region Position Methods

        /// <summary>
        /// Returns the X where the slanted wall line crosses the given Y, with the same 0.3816
        /// slope as the gunner and dealer slots. Y 500 gives 662.895 + 190.8 = 853.695. There is no
        /// range check, so any Y yields a value.
        /// </summary>
        public static float GetWallPositionX(float positionY)
        {
            return 662.895f + 0.3816f * positionY;
        }

        /// <summary>
        /// Linearly maps Y from the enemy band onto start to end. Y 320 returns start, 700 returns
        /// end, and 510 returns the midpoint, since (510 - 320) / 380 = 0.5. A Y outside the band
        /// extrapolates past start or end with no clamping. end may be smaller than start to get a
        /// decreasing depth.
        /// </summary>
        public static float GetFieldLayerDepth(float positionY, float start, float end)
        {
            // The bounds are read through the properties, and the divisor is the fixed 380, so no
            // per-call zero check is needed.
            return start + (positionY - EnemyMinPositionY) / (EnemyMaxPositionY - EnemyMinPositionY) * (end - start);
        }

        /// <summary>
        /// Indexes the four-entry array directly: playerIndex must be 0 to 3 or
        /// IndexOutOfRangeException is thrown. Vector2 is a struct, so the caller gets a copy and
        /// cannot move the stored anchor.
        /// </summary>
        public static Vector2 GetWeaponUIPosition(int playerIndex)
        {
            return weaponUIPositions_[playerIndex];
        }

        /// <summary>
        /// Same contract as GetWeaponUIPosition, applied to the four starting reticle spots.
        /// </summary>
        public static Vector2 GetReticlePosition(int playerIndex)
        {
            return reticlePositions_[playerIndex];
        }

        #endregion


        #region Accessor Methods
        /// <summary>
        /// Also the lower bound inside GetFieldLayerDepth, so changing it shifts every depth that
        /// method returns.
        /// </summary>
        public static float EnemyMinPositionY
        {
            get { return enemyMinPositionY_; }
        }

        /// <summary>
        /// Also the upper bound inside GetFieldLayerDepth; it must stay different from
        /// EnemyMinPositionY.
        /// </summary>
        public static float EnemyMaxPositionY
        {
            get { return enemyMaxPositionY_; }
        }

        /// <summary>
        /// Forty-five, the ordinary wave length.
        /// </summary>
        public static float WaveTime
        {
            get { return waveTime_; }
        }

        /// <summary>
        /// Returns the stored array rather than a copy, so an element replaced by a caller is
        /// replaced for every later reader. It holds 15 entries indexed from 0.
        /// </summary>
        public static WaveInfo[] Waves
        {
            get { return waves_; }
        }

        /// <summary>
        /// Four times WaveTime, at 180.
        /// </summary>
        public static float ZergWaveTime
        {
            get { return zergWaveTime_; }
        }

        public static int ZergStartCash
        {
            get { return zergStartCash_; }
        }

        public static WaveInfo ZergWave
        {
            get { return zergWave_; }
        }

        public static Vector2 WallPosition
        {
            get { return wallPosition_; }
        }

        public static Vector2 HousePosition
        {
            get { return housePosition_; }
        }

        /// <summary>
        /// Returns the array itself, with four colors matching the four HUD and reticle slots.
        /// </summary>
        public static Color[] PlayerColors
        {
            get { return playerColors_; }
        }

        public static Vector2 WeaponUIAmmoOffset
        {
            get { return weaponUIAmmoOffset_; }
        }

        public static Vector2 WeaponUICurrencyTextOffset
        {
            get { return weaponUICurrencyTextOffset_; }
        }

        public static Vector2 WeaponUILogoOffset
        {
            get { return weaponUILogoOffset_; }
        }

        public static Vector2 WeaponUIGamerTagOffset
        {
            get { return weaponUIGamerTagOffset_; }
        }

        public static Vector2 WeaponUIDimensions
        {
            get { return weaponUIDimensions_; }
        }

        public static Vector2 ReticleReloadOffset
        {
            get { return reticleReloadOffset_; }
        }

        public static Vector2 FortressHealthPosition
        {
            get { return fortressHealthPosition_; }
        }

        public static Color GeneralMenuItemSelectedColor
        {
            get { return generalMenuItemSelectedColor_; }
        }
       
        public static Color GeneralMenuItemUnselectedColor
        {
            get { return generalMenuItemUnselectedColor_; }
        }

        public static Vector2 GeneralMenuTitlePosition
        {
            get { return generalMenuTitlePosition_; }
        }

        public static Vector2 GeneralMenuSelectPosition
        {
            get { return generalMenuSelectPosition_; }
        }

        public static Vector2 GeneralMenuBackPosition
        {
            get { return generalMenuBackPosition_; }
        }

        public static Vector2 GeneralMenuItemStartPosition
        {
            get { return generalMenuItemStartPosition_; }
        }

        public static Vector2 GeneralMenuItemOffset
        {
            get { return generalMenuItemOffset_; }
        }

        public static Vector2 GeneralMenuSliderTextOffset
        {
            get { return generalMenuSliderTextOffset_; }
        }

        public static Vector2 GeneralMenuSliderBarOffset
        {
            get { return generalMenuSliderBarOffset_; }
        }

        public static Vector2 GeneralMenuToggleArrowOffset
        {
            get { return generalMenuToggleArrowOffset_; }
        }

        public static int LeaderboardsCount
        {
            get { return leaderboardsCount_; }
        }

        public static String ContainerName
        {
            get { return containerName_; }
        }

        public static String LeaderboardsFileName
        {
            get { return leaderboardsFileName_; }
        }

        /// <summary>
        /// Shop origin at (129, 184). The item offsets and dimensions below are sized relative to
        /// it.
        /// </summary>
        public static Vector2 ShopPosition
        {
            get { return shopPosition_; }
        }

        public static Vector2 ShopItemDimensions
        {
            get { return shopItemDimensions_; }
        }

        public static Vector2 ShopWeaponItemDimensions
        {
            get { return shopWeaponItemDimensions_; }
        }

        public static Vector2 ShopItemHorizontalOffset
        {
            get { return shopItemHorizontalOffset_; }
        }

        public static Vector2 ShopWeaponItemHorizontalOffset
        {
            get { return shopWeaponItemHorizontalOffset_; }
        }

        public static Vector2 ShopItemVerticalOffset
        {
            get { return shopItemVerticalOffset_; }
        }

        public static Vector2 ShopMainWindowPosition
        {
            get { return shopMainWindowPosition_; }
        }

        public static Vector2 ShopMainDescriptionOffset
        {
            get { return shopMainDescriptionOffset_; }
        }

        public static Vector2 ShopMainStatsOffset
        {
            get { return shopMainStatsOffset_; }
        }

        public static Vector2 ShopMainWindowDimensions
        {
            get { return shopMainWindowDimensions_; }
        }

        public static Vector2 ShopMainPurchaseOffset
        {
            get { return shopMainPurchaseOffset_; }
        }

        public static Vector2 ShopFortressWindowPosition
        {
            get { return shopFortressWindowPosition_; }
        }

        public static Vector2 ShopContinueWindowPosition
        {
            get { return shopContinueWindowPosition_; }
        }

        public static String HealLogoName
        {
            get { return healLogoName_; }
        }

        public static float HealPerCost
        {
            get { return healPerCost_; }
        }

        public static int HealPartialStrength
        {
            get { return healPartialStrength_; }
        }

        /// <summary>
        /// Returns the array itself. For each weapon, index i of its level array corresponds to
        /// index i of its int array.
        /// </summary>
        public static PlayerWeaponInfo[] Weapons
        {
            get { return weapons_; }
        }

        public static HouseInfo[] Houses
        {
            get { return houses_; }
        }

        public static WallInfo[] Walls
        {
            get { return walls_; }
        }
        
        public static DealerInfo Dealer
        {
            get { return dealer_; }
        }
        
        /// <summary>
        /// Slot count taken from the array length, 20. Adding or removing dealer positions changes
        /// this limit without other edits.
        /// </summary>
        public static int MaxDealers
        {
            get { return dealerPositions_.Length; }
        }

        /// <summary>
        /// The X values are only meaningful after Initialize, which recomputes them from Y. The
        /// array is returned itself, so writes through it persist.
        /// </summary>
        public static Vector2[] DealerPositions
        {
            get { return dealerPositions_; }

        }

        public static GunnerInfo Gunner
        {
            get { return gunner_; }
        }

        /// <summary>
        /// Throws NullReferenceException if read before Initialize, because gunnerPositions_ is
        /// still null; afterwards it is 20.
        /// </summary>
        public static int MaxGunners
        {
            get { return gunnerPositions_.Length; }
        }

        /// <summary>
        /// Null before Initialize. Afterwards it holds the 20 zigzag slots in creation order,
        /// alternating below and above Y 490 within each of two columns.
        /// </summary>
        public static Vector2[] GunnerPositions
        {
            get { return gunnerPositions_; }
        }

        public static RepairerInfo Repairer
        {
            get { return repairer_; }
        }

        public static int MaxRepairers
        {
            // Counts every entry, 20 in all, whatever their coordinates.
            get { return repairerPositions_.Length; }
        }

        public static Vector2[] RepairerPositions
        {
            get { return repairerPositions_; }
        }

        /// <summary>
        /// Turret, Gunner and Doter all return GunnerInfo and differ only in the data passed to
        /// their constructors.
        /// </summary>
        public static GunnerInfo Turret
        {
            get { return turret_; }
        }

        public static int MaxTurrets
        {
            // Three, from the length of turretPositions_.
            get { return turretPositions_.Length; }
        }

        public static Vector2[] TurretPositions
        {
            get { return turretPositions_; }
        }

        public static SlowerInfo Slower
        {
            get { return slower_; }
        }

        public static int MaxSlowers
        {
            // Two, from the length of slowerPositions_.
            get { return slowerPositions_.Length; }
        }

        public static Vector2[] SlowerPositions
        {
            get { return slowerPositions_; }
        }

        public static GunnerInfo Doter
        {
            get { return doter_; }
        }

        public static int MaxDoters
        {
            // Two, from the length of doterPositions_.
            get { return doterPositions_.Length; }
        }

        public static Vector2[] DoterPositions
        {
            get { return doterPositions_; }
        }

        /// <summary>
        /// Returns the shared dictionary, so adding or removing keys through it changes the table
        /// for every reader. Indexing with a name that is not one of the fourteen keys throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, EnemyInfo> Enemies
        {
            get { return enemies_; }
        }
        
        #endregion
    }
}
