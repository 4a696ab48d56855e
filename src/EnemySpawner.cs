/*
 * EnemySpawnerInfo describes how many of one enemy type appear within a window of a wave.
 * EnemySpawner expands it into sorted spawn times and vertical positions, then hands enemies to
 * EnemyManager as a timer passes them. Initialize must run before IsDone, Update or Force are
 * used.
 */
using System;
using Microsoft.Xna.Framework;

namespace BlazeIt
{
  class EnemySpawnerInfo
  {
    string name_;
    float startTime_, endTime_;
    int count_;
    float variability_;

    public string Name { get { return name_; } }
    public float StartTime { get { return startTime_; } }
    public float EndTime { get { return endTime_; } }
    public int Count { get { return count_; } }
    public float Variability { get { return variability_; } }
    
    /// <summary>
    /// Variability is passed as the start time, and the wave's end is Stats.WaveTime.
    /// </summary>
    public EnemySpawnerInfo (string name, int count, float variability) 
        : this(name, variability, Stats.WaveTime, count, variability) {
    }

    public EnemySpawnerInfo (string name, float startTime, float endTime, int count, float variability) {
      name_ = name;
      if (startTime == 0) startTime_ = variability;
      else startTime_ = startTime;
      endTime_ = endTime;
      count_ = count;
      variability_ = variability;
    }

    public int GetCashTotal () {
      // This is based on the unscaled count, whereas EnemySpawner.Initialize multiplies the count
      // by the number of players.
      return count_ * Stats.Enemies[name_].Value;
    }
  }

  class EnemySpawner
  {
    string name_;
    float[] times_;
    float[] positions_;
    int index_;
    float minPositionY_, maxPositionY_;

    public bool IsDone {
      get { return index_ == times_.Length; }
    }

    public EnemySpawner () {
      minPositionY_ = Stats.EnemyMinPositionY;
      maxPositionY_ = Stats.EnemyMaxPositionY;
    }

    public void Initialize (EnemySpawnerInfo info, int numPlayers) {
      name_ = info.Name;
      float startTime = info.StartTime;
      float endTime = info.EndTime;
      // With a count of zero the arrays are empty and IsDone is true at once.
      int count = info.Count * numPlayers;
      float variability = info.Variability;
      float avg = (endTime - startTime) / count;
      times_ = new float[count];
      positions_ = new float[count];
      if (startTime == endTime) { // all spawn at the same time
        for (int i = 0; i < times_.Length; i++)
          times_[i] = startTime;
        // Positions are spread evenly strictly inside the Y range; a count of 3 over 100..500
        // gives 200, 300 and 400.
        float add = (maxPositionY_ - minPositionY_) / (count + 1);
        for (int i = 0; i < positions_.Length; i++) 
          positions_[i] = minPositionY_ + add * (i + 1);
      }
      else {
        float min = -variability * avg;
        float max = variability * avg;
        for (int i = 0; i < times_.Length; i++)
          times_[i] = MathHelper.Clamp(startTime + avg * i + Global.RandomBetweenF(min, max), startTime, endTime);
        Array.Sort(times_);
        for (int i = 0; i < positions_.Length; i++)
          positions_[i] = Global.RandomBetweenF(minPositionY_, maxPositionY_);
      }
      index_ = 0;
    }

    public void Update (float timer, EnemyManager enemyManager) {
      if (index_ < times_.Length) {
        // At most one enemy spawns per call, so several overdue times are released over later
        // frames.
        if (timer >= times_[index_]) {
          enemyManager.Add(name_, positions_[index_]);
          index_++;
        }
      }
    }

    /// <summary>
    /// This spawns the next enemy without checking its time.
    /// </summary>
    public void Force (EnemyManager enemyManager) {
      if (index_ < times_.Length) {
        enemyManager.Add(name_, positions_[index_]);
        index_++;
      }
    }
  }
}
