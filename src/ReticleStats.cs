/*
 * Holds one player's running counts of shots, hits, kills and currency gained. Reticle increments
 * them, and LastWaveStats copies them to snapshot and restore a wave.
 */
namespace BlazeIt
{
    class ReticleStats
    {
        int shots_;
        int hits_;
        int kills_;
        int currencyTotal_;

        public int Shots { get { return shots_; } }
        public int Hits { get { return hits_; } }
        public int Kills { get { return kills_; } }
        public int CurrencyTotal { get { return currencyTotal_; } }

        public ReticleStats()
        {

        }

        /// <summary>
        /// Copies every counter, so the new object is independent of the one passed in.
        /// </summary>
        public ReticleStats(ReticleStats previousReticleStats)
        {
            shots_ = previousReticleStats.Shots;
            hits_ = previousReticleStats.Hits;
            kills_ = previousReticleStats.Kills;
            currencyTotal_ = previousReticleStats.CurrencyTotal;
        }

        /// <summary>
        /// Zeroes every counter; the parameterless constructor already leaves them at zero through
        /// default field values.
        /// </summary>
        public void Initialize()
        {
            shots_ = 0;
            hits_ = 0;
            kills_ = 0;
            currencyTotal_ = 0;
        }

        public void AddShot()
        {
            shots_++;
        }

        public void AddHit()
        {
            hits_++;
        }

        public void AddKill()
        {
            kills_++;
        }

        public void AddCurrency(int currency)
        {
            currencyTotal_ += currency;
        }
    }
}
