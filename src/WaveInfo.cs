/*
 * Holds the spawner list for one wave as given and totals cash by adding each spawner's own
 * GetCashTotal; an empty array gives 0.
 */
namespace BlazeIt
{
    class WaveInfo
    {
        private EnemySpawnerInfo[] enemySpawners_;
        public EnemySpawnerInfo[] EnemySpawners
        {
            get { return enemySpawners_; }
        }

        public WaveInfo(EnemySpawnerInfo[] enemySpawners)
        {
            enemySpawners_ = enemySpawners;
        }

        public int GetCashTotal()
        {
            int cash = 0;

            foreach (EnemySpawnerInfo enemySpawner in enemySpawners_)
            {
                cash += enemySpawner.GetCashTotal();
            }

            return cash;
        }
    }
}
