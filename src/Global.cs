/*
 * Keeps program-wide settings and one shared Random behind static members. Initialize must run
 * before any random helper is called, since the Random field stays null until then.
 */
using System;
using Microsoft.Xna.Framework;


namespace BlazeIt
{
    static class Global
    {
        private static bool autoAimAllowed_ = true;
        public static bool AutoAimAllowed
        {
            get { return autoAimAllowed_; }
            set { autoAimAllowed_ = value; }
        }

        private static bool isTrialMode_ = false;
        public static bool IsTrialMode
        {
            get { return isTrialMode_; }
            set { isTrialMode_ = value; }
        }

        #region Random
        private static Random random;

        public static void Initialize()
        {
            random = new Random();
        }

        public static float RandomBetweenF(float min, float max)
        {
            return min + (max - min) * (float)(random.NextDouble());
        }

        public static int RandomBetweenI(int min, int max)
        {
            // Next(n) returns 0 to n-1, so max is exclusive: RandomBetweenI(3, 7) gives 3 to 6,
            // equal min and max give min, and max below min throws.
            return min + random.Next(max - min);
        }

        public static int RandomDirection()
        {
            // RandomBetweenI(0, 2) yields 0 or 1, which x*2-1 maps to -1 or 1.
            return (RandomBetweenI(0, 2) * 2 - 1);
        }

        public static int Clamp(int value, int min, int max)
        {
            // With min greater than max, any value below min returns min.
            return (value < min) ? min : ((value > max) ? max : value);
        }

        #endregion
    }
}
