/*
 * Draws a bar just offset from a player's reticle, filled by the share of ammo left, or during a
 * reload by one minus reloadTimer over reloadTime.
 */
using Microsoft.Xna.Framework;

namespace BlazeIt
{
    // ammo left, or the reload's progress, under the reticle
    class AmmoBar : FillBar
    {
        public AmmoBar() : base("ammoBarOutline", "ammoBarFill")
        {
        }

        public void SetColor(Color color)
        {
            Color = color;
        }

        public void Update(float dt, Vector2 position, int ammo, int maxAmmo, bool reloading, float reloadTimer, float reloadTime)
        {
            SetPosition(position + Stats.ReticleReloadOffset);

            if (reloading)
            {
                // Example: reloadTimer 0.5 of a reloadTime of 2 gives 0.75. FillBar.Update clamps
                // any result into 0..1.
                Update(dt, 1.0f - reloadTimer / reloadTime);
            }
            else
            {
                // The float cast avoids integer division, so 7 of 10 gives 0.7 rather than 0.
                Update(dt, (float)ammo / maxAmmo);
            }
        }
    }
}
